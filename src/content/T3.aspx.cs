/*
 * Loads one document record, chosen by the "i" request value, into public string fields that the
 * page markup reads. Page_Load passes the trimmed id to GetInfo, which runs a joined query, trims
 * and reshapes the columns, builds HTML table rows from the duty list and shortens the keyword
 * list. It then calls getDepartment and getFullChannelName for the department and channel text.
 * getDepartment can clear keys, so it has to run after the keyword list is built. A second query
 * on the same id turns attachment rows into HTML links.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class T3 : System.Web.UI.Page
{
    public string IndexNo = "";
    public string CateGory = "";
    public string keys = "";
    public string publisher = "";
    public string pubtime = "";
    public string FileNo = "";
    public string Content = "";
    public string title = "";
    public string departName = "";
    public string ChannelFullName = "";
    /// <summary>
    /// HTML links to the attachments, separated by line breaks, or the default text set in GetInfo
    /// when there are none.
    /// </summary>
    public string Accessories = "";

    public string Organ = "";
    public string OfficeAddress = "";
    public string Job = "";
    /// <summary>
    /// Holds the HTML table rows built from the Field7 duty list, not a single name.
    /// </summary>
    public string Name = "";
    public string Phone = "";
    public string Fax = "";
    public string Complaints = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing "i" leaves the id empty, but GetInfo still runs both queries. With no matching
        // rows, every field keeps its initial value except Accessories.
        string id = "";
        if (Request["i"] != null)
        {
            id = Request["i"].Trim();
        }
        GetInfo(id);
    }

    private void GetInfo(string id)
    {
        // Single quotes are doubled so that the id stays inside the quoted literal in both
        // queries. This same value also feeds the attachment lookup.
        string safeId = id.Replace("'", "''");
        // fileNo is always an empty literal. pubtime takes d.times when its year is after 1950,
        // otherwise d.pubtime.
        string sql = "select d.chanid,d.deptid,[dbo].[getFullCateGory](d.chanid) CateGory,d.ChanName,d.title,'' as fileNo,"
                    + "t.*,d.keywords,d.publisher,d.field6 as indexNo,case when Year(d.times)>1950 then d.times else d.pubtime end as pubtime from document d inner join template02 t on t.id=d.id where d.id='" + safeId + "'";
        System.Data.DataTable dt = new System.Data.DataTable();
        DataBase d = new DataBase();
        d.GetTable(sql, ref dt);
        if (dt != null && dt.Rows.Count > 0)
        {
            IndexNo = dt.Rows[0]["indexNo"].ToString();
            CateGory = dt.Rows[0]["CateGory"].ToString();
            keys = dt.Rows[0]["keywords"].ToString();
            publisher = dt.Rows[0]["publisher"].ToString();
            // The value goes through a string first, so an empty pubtime makes Convert.ToDateTime
            // throw a FormatException.
            pubtime = Convert.ToDateTime(dt.Rows[0]["pubtime"].ToString()).ToString("yyyy-MM-dd");

            Organ = dt.Rows[0]["Field4"].ToString().Trim();
            OfficeAddress = dt.Rows[0]["Field5"].ToString().Trim();
            Job = dt.Rows[0]["Field6"].ToString();
            string duty = dt.Rows[0]["Field7"].ToString().Trim();
            // Field7 holds entries separated by ';', each of the form "name|value". For example,
            // "A|B;C|D" yields two rows, while an entry with no '|' or with more than one is
            // skipped.
            string[] dutyRows = duty.Split(';');
            foreach (string dutyRow in dutyRows)
            {
                string[] row = dutyRow.Split('|');
                if (row.Length == 2)
                {
                    Name += "<tr>";
                    Name += " <td height=\"24\" align=\"center\" bgcolor=\"#F9F9F9\" style=\"font-size:12px; line-height:20px;\">" + row[0].Trim() + "</td>";
                    Name += "<td align=\"center\" bgcolor=\"#F9F9F9\" style=\"font-size:12px; line-height:20px;\">" + row[1].Trim() + "</td>";
                    Name += "</tr>";
                }
            }
            Phone = dt.Rows[0]["Field8"].ToString();
            Fax = dt.Rows[0]["Field9"].ToString();
            Complaints = dt.Rows[0]["Field10"].ToString();



            // Keeps at most the first five comma-separated keywords, trimmed; for example, "a,
            // b,c,d,e,f" becomes "a,b,c,d,e". Leading empty entries are dropped because keys is
            // still blank, but later empty ones stay, so "a,,b" is unchanged.
            string[] arr = keys.Split(',');
            keys = "";
            for (int j = 0; j < arr.Length; j++)
            {
                if (j > 4)
                {
                    break;
                }
                if (keys.Trim().Length == 0)
                {
                    keys = arr[j].Trim();
                }
                else
                {
                    keys = keys + "," + arr[j].Trim();
                }

            }
            FileNo = dt.Rows[0]["fileNo"].ToString();

            title = dt.Rows[0]["title"].ToString();
            // Must follow the keyword loop, because getDepartment may reset keys to empty.
            departName = getDepartment(dt.Rows[0]["deptid"].ToString(), dt.Rows[0]["ChanName"].ToString().Trim());
            ChannelFullName = getFullChannelName(dt.Rows[0]["chanid"].ToString().Trim());
        }

        dt = null;
        //附件
        Accessories = "无";
        // Runs even when no document row was found, and lists only rows with edittype 0.
        d.GetTable("select filename,showname,relpath from documentaccessory where fatherid='" + safeId.Trim() + "' and edittype=0", ref dt);
        if (dt != null && dt.Rows.Count > 0)
        {
            Accessories = "";
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // relpath is joined directly to filename, with no separator added between them.
                string downLoad = dt.Rows[j]["relpath"].ToString().Trim() + dt.Rows[j]["filename"].ToString().Trim();
                // The link text is showname when it is non-blank, otherwise the file name. Every
                // link after the first is preceded by <br/>.
                if (dt.Rows[j]["showname"].ToString().Trim() == "")
                {
                    if (Accessories.Trim().Length == 0)
                    {
                        Accessories = "<a href='" + downLoad + "' target='_blank'>" + dt.Rows[j]["filename"].ToString() + "</a>";
                    }
                    else
                    {
                        Accessories += "<br/>" + "<a href='" + downLoad + "' target='_blank'>" + dt.Rows[j]["filename"].ToString() + "</a>";
                    }
                }
                else
                {
                    if (Accessories.Trim().Length == 0)
                    {
                        Accessories = "<a href='" + downLoad + "' target='_blank'>" + dt.Rows[j]["showname"].ToString() + "</a>";
                    }
                    else
                    {
                        Accessories += "<br/>" + "<a href='" + downLoad + "' target='_blank'>" + dt.Rows[j]["showname"].ToString() + "</a>";
                    }
                }
            }
        }


    }

    /// <summary>
    /// Walks up the department tree by fatherId until it finds a row with depth 1, and returns that
    /// row's Name. An id with no row gives an empty string.
    /// </summary>
    private string getDepartment(string id, string channelName)
    {
        string departname = "";
        string fatherId = "";
        string sql = "select id,fatherId,Name,depth from department where id=" + id;
        System.Data.DataTable dt = new System.Data.DataTable();
        DataBase d = new DataBase();
        d.GetTable(sql, ref dt);
        if (dt != null && dt.Rows.Count > 0)
        {
            if (dt.Rows[0]["depth"].ToString().Trim() == "1")
            {
                departname = dt.Rows[0]["Name"].ToString();
                // fatherId is set only in the call that reaches the depth-1 row, so the check
                // below acts once, for the top department found.
                fatherId = dt.Rows[0]["id"].ToString();
            }
            else
            {
                departname = getDepartment(dt.Rows[0]["fatherid"].ToString().Trim(), channelName);
            }
        }
        // When the top department's id is 6 and the channel name is one of the listed document
        // types, the keyword text is cleared for the page.
        if (fatherId.Trim() == "6")
        {
            if (channelName.Trim() == "命令" || channelName.Trim() == "决定" || channelName.Trim() == "公告" || channelName.Trim() == "通告" || channelName.Trim() == "通知" || channelName.Trim() == "通报" || channelName.Trim()
                == "议案" || channelName.Trim() == "报告" || channelName.Trim() == "请示" || channelName.Trim() == "批复" || channelName.Trim() == "意见" || channelName.Trim()
                 == "函" || channelName.Trim() == "会议纪要")
            {
                keys = "";
            }
        }
        return departname;
    }

    //获取分类名称
    private string getFullChannelName(string channelId)
    {
        // Calls the database function and returns the first column of the first row, trimmed, or
        // an empty string when no row comes back.
        string sql = "select dbo.getFullChannelName(" + channelId + ")";
        System.Data.DataTable dt = new System.Data.DataTable();
        DataBase d = new DataBase();
        d.GetTable(sql, ref dt);
        if (dt != null && dt.Rows.Count > 0)
        {
            return dt.Rows[0][0].ToString().Trim();
        }
        else
        {
            return "";
        }
    }
}
