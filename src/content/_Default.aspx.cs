/*
 * Reads the page, channel and department numbers from the request and asks List for a two-table
 * data set. The first table goes to GenerationXML, and the results are exposed through public
 * fields for the page markup. A separate query loads the full channel name for the same channel id
 * into dt.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class _Default : System.Web.UI.Page
{
    public System.Data.DataTable dt_List = new System.Data.DataTable();
    public System.Data.DataTable dt_page = new System.Data.DataTable();
    public System.Data.DataTable dt = new System.Data.DataTable();
    public string XML = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        GetList();
    }

    private void GetList()
    {
        // A missing or non-numeric value is swallowed by the empty catch, so the defaults stay:
        // page 1, gpiid 1, dept 6.
        int page=1;
        if (Request["p"]!=null)
        {
            try
            {
                page=Convert.ToInt32(Request["p"].Trim());
            }
            catch
            { }
        }
        int gpiid = 1;
        if (Request["gpiid"] != null)
        {
            try
            {
                gpiid = Convert.ToInt32(Request["gpiid"].Trim());
            }
            catch
            { }
        }
        int dept = 6;
        if (HttpContext.Current.Request["dept"] != null)
        {
            try
            {
                dept = Convert.ToInt32(HttpContext.Current.Request["dept"].Trim());
            }
            catch
            { }
        }
        List l = new List();
        System.Data.DataSet ds= l.getList(page, gpiid,dept);
        // Only a set with exactly two tables replaces the fields. Otherwise dt_List stays the
        // empty table from its initializer and is still passed to GenerationXML.
        if (ds != null && ds.Tables.Count == 2)
        {
            dt_List = ds.Tables[0];
            dt_page = ds.Tables[1];
        }
        XML = l.GenerationXML(dt_List);
        DataBase d = new DataBase();
        d.GetTable("SELECT [InfoSendSystem].[dbo].[getFullChannelname] (" + gpiid + ")", ref dt);
    }
}
