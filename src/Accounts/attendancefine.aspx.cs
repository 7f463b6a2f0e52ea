/*
 * Builds and saves monthly attendance fines for one class section, using two AJAX calls.
 * ShowAbsenteesList asks CAPAdminDAL for four tables: students, absent periods, the period
 * schedule and any fines already stored. It counts each student's full and half days of absence
 * and returns an editable HTML table of amounts, with a hidden printable copy. SaveAttendanceFines
 * takes the comma-joined ids and amounts that the client gathers from that table and passes them
 * to the DAL as a DataTable. Whether the save inserts or updates depends on whether fine rows
 * already existed for the month.
 */
using System.Data;
using System.Text;
using System.Web.UI.HtmlControls;
using Ajax;
using NsCAPDAL;
using System;
using System.Web.UI;

public partial class Accounts_attendancefine : System.Web.UI.Page
{
    /// <summary>
    /// Each AJAX method creates a new instance before using it, so no call depends on one left by
    /// an earlier call.
    /// </summary>
    CAPAdminDAL objAdmin;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers this page with the Ajax library so client script can call the [AjaxMethod]
        // members below.
        Utility.RegisterTypeForAjax(typeof(Accounts_attendancefine));
        if (!IsPostBack)
        {
            // Only the first GET sets the body onload hook, the cancel handlers on the selector
            // control and the year list. Postbacks keep these through view state.
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
                body.Attributes.Add("onload", "_onBodyLoad()");
            CourseBranchSemester1.CourseMethods = "_onCancel()";
            CourseBranchSemester1.BranchMethods = "_onCancel()";
            CourseBranchSemester1.SemesterMethods = "_onCancel()";
            CourseBranchSemester1.SectionMethods = "_onCancel()";
            // The year list starts with a "Year" placeholder, then the current and previous year
            // in Indian time. For example, in 2024 it lists Year, 2024, 2023.
            ddlYear.Items.Add("Year");
            int currentYear = General.ConvertUTCTimeToIndianTime().Year;
            ddlYear.Items.Add(currentYear.ToString());
            currentYear = currentYear-1;
            ddlYear.Items.Add(currentYear.ToString());
            
        }

    }

    [AjaxMethod]
    public string ShowAbsenteesList(int courseId, int branchId, int semesterId, int section, int month, int year,bool allowNew,string strMonth,string branchName,string semesterName)
    {
        StringBuilder html = new StringBuilder();
        StringBuilder htmlReport = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        double amountPerDay=0.0;
        int iDueDay = 0;
        string strError = "";
        // The DAL fills amountPerDay, strError and iDueDay through out parameters. A non-empty
        // strError skips all building and is shown as-is.
        DataSet ds = objAdmin.GetAbsenteesOnDay(courseId, branchId, semesterId, section, month, year, out amountPerDay, out strError, strMonth,out iDueDay);
        if (strError == "")
        {
            if (ds != null && ds.Tables.Count == 4)
            {
                DataTable dtStudents = ds.Tables[0];
                DataTable dtAbsentDates = ds.Tables[1];
                DataTable dtSchedule = ds.Tables[2];
                DataTable dtFineStudent = ds.Tables[3];
                DateTime dueDate = new DateTime();
                if (iDueDay > 0)
                {
                    // Builds day/month/year text from iDueDay, strMonth and year, parses it with
                    // the current culture and moves it one month on. For example, a due day of 10
                    // gives the 10th of the month after the selected one. It is only built when
                    // iDueDay is positive, and it travels to the client in the table's title
                    // attribute.
                    dueDate = DateTime.Parse(iDueDay + "/" + strMonth + "/" + year).AddMonths(1);
                }
                char operationType='I';//indicates insert
                // Any stored fine row for the month switches the run to update mode. This changes
                // the button caption and lets stored amounts replace computed ones.
                if (dtFineStudent.Rows.Count > 0)//already records present for this year
                {
                    operationType = 'U';
                }

                int noOfPeriodsPerDay = dtSchedule.Rows.Count;
                if (noOfPeriodsPerDay > 0)
                {
                    if (dtStudents.Rows.Count > 0)
                    {
                        if (dtAbsentDates.Rows.Count > 0)
                        {
                            //To find BreakTime
                            int BreakTime = 1;
                            bool blnPeriodFound=false;
                            // Every schedule row with a positive BreakTime sets BreakTime to its
                            // Period. The loop stops at the second such row, so BreakTime ends as
                            // the period of the second break row, or of the only one. With no
                            // break rows it stays 1. Periods 1..BreakTime count as the first half
                            // of the day.
                            foreach (DataRow dr in dtSchedule.Rows)
                            {
                                if (dr["BreakTime"] != System.DBNull.Value && Convert.ToInt16(dr["BreakTime"]) > 0)
                                {
                                    BreakTime = Convert.ToInt16(dr["Period"]);
                                    if (blnPeriodFound)
                                    {
                                        break;
                                    }
                                    blnPeriodFound = true;
                                }
                            }

                            DateTime DaysBase = new DateTime(year, month, 1);
                            int noOfDaysInMonth = System.DateTime.DaysInMonth(year, month);
                            html.Append("<table width='90%' class='popupTable' cellpadding='2' cellspacing='0' id='tblStudents' title='" + (iDueDay > 0 ? dueDate.ToString("dd-MMM-yyyy") : "") + "'>");
                            html.Append("<tr class='gvHeaderStyle' align='left'>");
                            html.Append("<td >Sl.No</td>");
                            html.Append("<td >Roll.No</td>");
                            html.Append("<td >Student Name</td>");
                            html.Append("<td align='right'>Full Day</td>");
                            html.Append("<td align='right'>Half Day</td>");
                            html.Append("<td align='right'>Amount</td>");
                            html.Append("</tr>");

                            htmlReport.Append("<div id='tblReport' style='background-color:White;display:none' >");
                            htmlReport.Append(General.ReportHead("ABSENTEES LIST FOR THE MONTH OF " + strMonth + ", " + year +"(" + semesterName + ", " + branchName + ")"));
                            htmlReport.Append("<table width='100%' class='reportTable' cellpadding='2' cellspacing='0'>");
                            htmlReport.Append("<tr class='reportHeading2WithBackground' align='left'>");
                            htmlReport.Append("<td>Sl.No</td>");
                            htmlReport.Append("<td>Roll.No</td>");
                            htmlReport.Append("<td>Student Name</td>");
                            htmlReport.Append("<td align='right'>Full Day</td>");
                            htmlReport.Append("<td align='right'>Half Day</td>");
                            htmlReport.Append("<td align='right'>Amount</td>");
                            htmlReport.Append("</tr>");

                            int i = 1;
                            DateTime d;
                            // Rounded up, so an amountPerDay of 25 gives a half day of 13.
                            double halfDayAmount = Math.Ceiling(amountPerDay / 2);
                            
                            
                            foreach (DataRow drStudent in dtStudents.Rows)
                            {
                                double defaultAmount = 0;
                                if (operationType == 'U')//Get the default amount
                                {
                                    // In update mode, a stored row for this student with an empty
                                    // DOP supplies the amount shown. A stored row that has a DOP
                                    // value is ignored, and the amount is computed again.
                                    DataRow[] drSelect = dtFineStudent.Select("StudentId=" + drStudent["StudentId"].ToString());
                                    if (drSelect.Length > 0 && drSelect[0]["DOP"] == System.DBNull.Value)
                                    {
                                        defaultAmount = Convert.ToDouble(drSelect[0]["Amount"]);
                                    }
                                }

                                string strRollNo=drStudent["RollNo"].ToString();
                                int iAbsentFull = 0;
                                int iAbsentHalf = 0;
                                for (int thisDay = 1; thisDay <= noOfDaysInMonth; thisDay++)
                                {
                                    
                                    // Walks every calendar day of the month. Day numbers start at
                                    // 1, so the offset from the first of the month is thisDay - 1.
                                    d = DaysBase.AddDays(thisDay - 1);
                                    blnPeriodFound = false;
                                    int j = 1;
                                    bool blnAttendanceFound = true;
                                    DataRow[] dr = null;
                                    // A half is absent only if every period in it has an absent
                                    // row for this student and date. Any missing period clears the
                                    // flag. After this loop j equals BreakTime + 1, which is where
                                    // the second loop starts.
                                    for (j = 1; j <= BreakTime; j++)
                                    {
                                        // The doa filter compares text in dd/MM/yyyy form. It only
                                        // matches if the DAL returns doa as text in that same
                                        // format.
                                        dr = dtAbsentDates.Select("studentid=" + drStudent["studentid"].ToString() + " and doa='" + d.ToString("dd/MM/yyyy") + "' and periodno=" + j);
                                        if (dr.Length == 0)
                                        {
                                            blnAttendanceFound = false;
                                        }
                                    }
                                    if (blnAttendanceFound)//No periods in the first half then full day is absent
                                    {
                                        blnPeriodFound = true;
                                    }
                                    blnAttendanceFound = true;
                                    // Continues from j to cover periods after the break through
                                    // the last scheduled period. If BreakTime is not below the
                                    // period count, this loop does not run and the flag stays
                                    // true.
                                    for (; j <= noOfPeriodsPerDay; j++)
                                    {
                                        dr = dtAbsentDates.Select("studentid=" + drStudent["studentid"].ToString() + " and doa='" + d.ToString("dd/MM/yyyy") + "' and periodno=" + j);
                                        if (dr.Length == 0)
                                        {
                                            blnAttendanceFound = false;
                                        }
                                    }
                                    // Both halves absent counts one full day, and exactly one half
                                    // absent counts one half day. For example, absence in periods
                                    // 1–4 with BreakTime 4 and six periods is a half day.
                                    if (blnAttendanceFound && blnPeriodFound!=false)
                                    {
                                        iAbsentFull = iAbsentFull + 1;
                                    }
                                    else if (blnAttendanceFound || blnPeriodFound)
                                    {
                                        iAbsentHalf = iAbsentHalf + 1;
                                    }
                                }
                                // A student is listed only with some absence, or in update mode
                                // with a stored positive amount. The serial i advances only for
                                // listed rows, so txt_1..txt_n stay contiguous for the client.
                                if (iAbsentFull > 0 || iAbsentHalf > 0 || (operationType=='U' && defaultAmount>0))
                                {
                                    html.Append("<tr align='left'>");
                                    html.Append("<td >" + i + "</td>");
                                    // The student id goes in the roll-number cell's title, where
                                    // the client can read it back when saving.
                                    html.Append("<td title='"+drStudent["StudentId"].ToString()+"'>" + strRollNo + "</td>");
                                    html.Append("<td >" + System.Web.HttpUtility.HtmlEncode(drStudent["StudentName"].ToString()) + "</td>");
                                    if (defaultAmount == 0)
                                    {
                                        // Computed only when no stored amount applies. For
                                        // example, 2 full days and 1 half day at 25 per day give
                                        // 2×25 + 1×13 = 63.
                                        defaultAmount = (iAbsentFull * amountPerDay) + (iAbsentHalf * halfDayAmount);
                                    }
                                    
                                    html.Append("<td align='right'>" + iAbsentFull + "</td>");
                                    html.Append("<td align='right'>" + iAbsentHalf + "</td>");
                                    // The "#.00" format shows 63 as "63.00" and 0 as ".00". The
                                    // title keeps the original value alongside the editable one.
                                    html.Append("<td align='right'><input type='text' style='text-align:right;width:75px' id='txt_" + i + "' value='" + defaultAmount.ToString("#.00") + "' title='" + defaultAmount.ToString("#.00") + "'/></td>");
                                    html.Append("</tr>");

                                    htmlReport.Append("<tr align='left'>");
                                    htmlReport.Append("<td class='cellBorder'>" + i + "</td>");
                                    htmlReport.Append("<td class='cellBorder'>" + strRollNo + "</td>");
                                    htmlReport.Append("<td class='cellBorder'>" + System.Web.HttpUtility.HtmlEncode(drStudent["StudentName"].ToString()) + "</td>");
                                    htmlReport.Append("<td align='right' class='cellBorder'>" + iAbsentFull + "</td>");
                                    htmlReport.Append("<td align='right' class='cellBorder'>" + iAbsentHalf + "</td>");
                                    htmlReport.Append("<td align='right' class='cellBorder'>" + defaultAmount.ToString("#.00") + "</td>");
                                    htmlReport.Append("</tr>");
                                    i = i + 1;
                                }
                                
                            }
                            html.Append("</table>");
                            htmlReport.Append("</table></div>");
                            // The Print, Generate/Update and Cancel buttons and the hidden report
                            // are added only when allowNew is set and at least one student was
                            // listed.
                            if (allowNew && i>1)
                            {
                                html.Append("<br/><div style='float:left'><input type='button' id='btnPrint' value='Print' class='buttonStyle' onclick='PrintReport()'/></div><div style='float:left;width:5px'></div>");
                                // The caption shows the mode: Generate when no fines were stored
                                // for the month, Update otherwise.
                                html.Append("<div style='float:left'><input type='button' value='" + (operationType=='I' ? "Generate" : "Update") + "' class='buttonStyle' onclick='_saveFines(this)'/></div><div style='float:left;width:5px'></div>");
                                html.Append("<div style='float:left'><input type='button' value='Cancel' class='buttonStyle' onclick='_onCancel()'/></div>");
                                html.Append(htmlReport.ToString());
                            }
                        }
                        else
                        {
                            html.Append("<span class='style24'>Attendance not posted on selected month/year</span>");
                        }

                    }
                    else
                    {
                        html.Append("<span class='style24'>No students</span>");
                    }
                }
                else
                {
                    html.Append("<span class='style24'>No periods entered</span>");
                }
            }
        }
        else
        {
            html.Append("<span class='style24'>" + strError + "</span>");
        }
        return html.ToString();

    }

    [AjaxMethod]
    public string SaveAttendanceFines(string strIds, string strAmounts,string monthYear,string dueDate)
    {
        DataTable dtAttendanceFines = new DataTable();
        dtAttendanceFines.Columns.Add("StudentId", Type.GetType("System.Int32"));
        dtAttendanceFines.Columns.Add("FineId", Type.GetType("System.Byte"));
        dtAttendanceFines.Columns.Add("DOP", Type.GetType("System.DateTime"));
        dtAttendanceFines.Columns.Add("Amount", Type.GetType("System.Double"));
        dtAttendanceFines.Columns.Add("MonthNYear", Type.GetType("System.String"));
        dtAttendanceFines.Columns.Add("ReceiptNo", Type.GetType("System.Int32"));
        dtAttendanceFines.Columns.Add("LateFine", Type.GetType("System.Int16"));
        dtAttendanceFines.Columns.Add("DueDate", Type.GetType("System.DateTime"));

        string[] arrIds = strIds.Split(',');
        string[] arrAmounts = strAmounts.Split(',');
        DataRow dr;
        // Stops one short of the split length, so strIds is expected to end with a comma. For
        // example, "5,9," splits into three parts and only 5 and 9 are read. The amounts are
        // indexed the same way, so both lists must line up.
        for (int i = 0; i < arrIds.Length-1; i++)
        {
            // Zero or negative amounts are left out of the table, though their ids still reach the
            // DAL in strIds. Text that is not a number throws here.
            if (Convert.ToDouble(arrAmounts[i]) > 0)
            {
                dr = dtAttendanceFines.NewRow();
                // The id and amount are assigned as strings, and the DataTable converts them to
                // the Int32 and Double column types.
                dr["StudentId"] = arrIds[i];
                dr["FineId"] = 1;//for Attendance Fines
                dr["Amount"] = arrAmounts[i];
                dr["MonthNYear"] = monthYear;
                if (dueDate != "")
                {
                    // An empty dueDate leaves DueDate as DBNull, which matches the empty title
                    // that ShowAbsenteesList writes when there is no due day.
                    dr["DueDate"] = dueDate;
                }
                dtAttendanceFines.Rows.Add(dr);
            }
        }

        objAdmin = new CAPAdminDAL();
        // The full id list goes with the table, including ids whose amount was left out.
        return objAdmin.SaveStudentAttendanceFines(dtAttendanceFines, strIds);

    }


}
