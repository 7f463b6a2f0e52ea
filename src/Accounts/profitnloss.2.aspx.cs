using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class ProfitNLoss : System.Web.UI.Page
{
    SqlConnection objConn;
    SqlCommand objCmd;
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        dvRec.DataBind();
        dvExp.DataBind();
    }
    protected void dvRec_DataBound(Object sender, EventArgs e)
    {
        decimal decGTotal;
        decimal sum = 0;
        if (dvRec.FooterRow != null)
        {
            for (int i = 0; i < dvRec.Rows.Count; i++)
            {
                // convert the Amount field to decimal and add it to sum variable
                decGTotal = Convert.ToDecimal(dvRec.Rows[i].Cells[1].Text);
                sum = sum + decGTotal;

            }

            Label lblGrandTotalR = (Label)dvRec.FooterRow.FindControl("lblGrandTotalR");
            if (lblGrandTotalR != null)
                lblGrandTotalR.Text = "TOTAL " + sum.ToString("##,##,##,###.00");
        }


    }
    protected void dvExp_DataBound(Object sender, EventArgs e)
    {
        decimal decGTotal;
        decimal sum = 0;
        if (dvExp.FooterRow != null)
        {
            for (int i = 0; i < dvExp.Rows.Count; i++)
            {
                // convert the Amount field to decimal and add it to sum variable
                decGTotal = Convert.ToDecimal(dvExp.Rows[i].Cells[1].Text);
                sum = sum + decGTotal;

            }

            Label lblGrandTotalE = (Label)dvExp.FooterRow.FindControl("lblGrandTotalE");
            if (lblGrandTotalE != null)
                lblGrandTotalE.Text = "TOTAL " + sum.ToString("##,##,##,###.00");
        }

        RecExpTotal();

    }
    void RecExpTotal()
    {
        objConn = new SqlConnection(ConfigurationManager.ConnectionStrings["CAPCon"].ToString());
        objCmd = new SqlCommand("usp_Calculate_ProLos", objConn);
        objCmd.CommandType = CommandType.StoredProcedure;
        objCmd.CommandTimeout = 1000;


        SqlParameter parFDate = new SqlParameter("@FromDate", SqlDbType.DateTime);
        parFDate.Value = Convert.ToDateTime(txtFromDate.Value);
        objCmd.Parameters.Add(parFDate);

        SqlParameter parTDate = new SqlParameter("@ToDate", SqlDbType.DateTime);
        parTDate.Value = Convert.ToDateTime(txtToDate.Value);
        objCmd.Parameters.Add(parTDate);

        SqlParameter parSOutPut = new SqlParameter("@result", SqlDbType.VarChar, 200);
        parSOutPut.Direction = ParameterDirection.Output;
        objCmd.Parameters.Add(parSOutPut);
        if (objConn.State == ConnectionState.Closed) objConn.Open();
        objCmd.ExecuteNonQuery();
        if (objConn.State == ConnectionState.Open) objConn.Close();
        lblmsg.Text = parSOutPut.Value.ToString();
        if ((lblmsg.Text != ""))
        {
            lblProfit.Text = "";
            lblLoss.Text = "";
            //not calculated
        }
        else
        {
            decimal decValue;
            Int64 int64ValueE, int64ValueR;
            decValue = Convert.ToDecimal(lblGrandTotalE.Text);
            int64ValueE = Convert.ToInt64(decValue);
            decValue = Convert.ToDecimal(lblGrandTotalR.Text);
            int64ValueR = Convert.ToInt64(decValue);
            if (int64ValueE > int64ValueR)
            {
                lblProfit.Text = "";
                lblLoss.Text = "LOSS " + (Convert.ToDecimal(lblGrandTotalE.Text) - Convert.ToDecimal(lblGrandTotalR.Text)).ToString("##,##,##,###.00");
            }
            else
            {
                lblProfit.Text = "PROFIT " + (Convert.ToDecimal(lblGrandTotalR.Text) - Convert.ToDecimal(lblGrandTotalE.Text)).ToString("##,##,##,###.00");
                lblLoss.Text = "";
            }

        }
    }
}
