// Attaches the shared date picker (Pop.PopCalendar, ~/Scripts/popcalendar.js) to the inputs of class datepicker.
$(document).on("click", ".datepicker", function () {
    Pop.PopCalendar(this);
});
