<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CourseBranchSemester.ascx.cs" Inherits="UserControls_CourseBranchSemester" %>
<script type="text/javascript">
// Lists in the branch list only the branches of the chosen course (their course id is in data-course).
function CBS_FillBranches(course, branch) {
    if (!branch.allOptions)
        branch.allOptions = $(branch).children("option").clone();
    $(branch).empty().append(branch.allOptions.filter(function () {
        return this.value == "0" || $(this).attr("data-course") == course.value;
    }).clone());
}
</script>
<table cellspacing="3" cellpadding="0">
    <tr>
        <td>Course</td><td><asp:DropDownList ID="ddlCourse" runat="server" /></td>
        <td>Branch</td><td><asp:DropDownList ID="ddlBranch" runat="server" /></td>
        <td>Semester</td><td><asp:DropDownList ID="ddlSemester" runat="server" /></td>
        <td>Section</td><td><asp:DropDownList ID="ddlSection" runat="server" /></td>
    </tr>
</table>
<script type="text/javascript">
    CBS_FillBranches(document.getElementById("<%= ddlCourse.ClientID %>"), document.getElementById("<%= ddlBranch.ClientID %>"));
</script>
