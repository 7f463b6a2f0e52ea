/*
 * Fills four drop-down lists once, on the first request, from the four tables of one data set:
 * course, branch, semester and section, in that order, each led by a "-Select-" item of value 0.
 * Each branch item also carries its course id in a data-course attribute. Changing the course
 * first runs CBS_FillBranches with the course list and the branch list, then the page's
 * CourseMethods.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using NsCAPDAL;

/// <summary>Course, branch, semester and section lists (values the ids, texts the names); the page
/// sets the script each list runs when it changes.</summary>
public partial class UserControls_CourseBranchSemester : System.Web.UI.UserControl
{
    protected DropDownList ddlCourse;
    protected DropDownList ddlBranch;
    protected DropDownList ddlSemester;
    protected DropDownList ddlSection;

    public string CourseMethods { get; set; }
    public string BranchMethods { get; set; }
    public string SemesterMethods { get; set; }
    public string SectionMethods { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
            return;
        DataSet ds = new CAPAdminDAL().GetCoursesBranchesSemesters();
        if (ds != null)
        {
            Fill(ddlCourse, ds.Tables[0], "coursename", "courseid");
            Fill(ddlBranch, ds.Tables[1], "branchname", "branchid");
            // Items[i + 1] skips the "-Select-" item at index 0, so branch row i matches list item
            // i + 1; this loop must run after Fill has bound and inserted that item.
            for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                ddlBranch.Items[i + 1].Attributes["data-course"] = ds.Tables[1].Rows[i]["courseid"].ToString();
            Fill(ddlSemester, ds.Tables[2], "semestername", "semesterid");
            Fill(ddlSection, ds.Tables[3], "sectionname", "section");
        }
        ddlCourse.Attributes["onchange"] = "CBS_FillBranches(this, document.getElementById('" + ddlBranch.ClientID + "'));" + CourseMethods;
        ddlBranch.Attributes["onchange"] = BranchMethods;
        ddlSemester.Attributes["onchange"] = SemesterMethods;
        ddlSection.Attributes["onchange"] = SectionMethods;
    }

    private static void Fill(DropDownList list, DataTable dt, string text, string value)
    {
        list.DataTextField = text;
        list.DataValueField = value;
        list.DataSource = dt;
        list.DataBind();
        list.Items.Insert(0, new ListItem("-Select-", "0"));
    }
}
