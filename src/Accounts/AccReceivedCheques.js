// Script of AccReceivedCheques.aspx: the rows' bank list and box are toggled by their checkbox's
// own onclick (gv_RowDataBound), so the page needs nothing more here.
