/*
 * Pages a channel's documents for one department, twenty per page, and renders them as XML.
 * getList runs two queries through DataBase.GetTable, one for the page rows and one for the
 * totals, and packs both into a DataSet. GenerationXML turns the row table into item elements.
 */
using System;
using System.Data;
using System.Security;
using System.Text;

/// <summary>
/// 栏目文档列表：分页查询与 XML 输出
/// </summary>
public class List
{
    private const int PageSize = 20;

    //第 page 页的文档（Tables[0]）及记录数、页数、当前页（Tables[1]）
    public DataSet getList(int page, int gpiid, int dept)
    {
        string where = " from document where chanid=" + gpiid + " and deptid=" + dept;
        DataTable list = new DataTable();
        DataTable paging = new DataTable();
        DataBase d = new DataBase();
        // The effective date is times when its year is after 1950, otherwise pubtime, with id
        // breaking ties. Page 3 keeps rn 41 to 60.
        d.GetTable("select id,title,field6,pubtime from (select id,title,field6,case when Year(times)>1950 then times else pubtime end as pubtime,"
            + "row_number() over (order by case when Year(times)>1950 then times else pubtime end desc,id desc) as rn"
            + where + ") t where rn between " + ((page - 1) * PageSize + 1) + " and " + page * PageSize + " order by rn", ref list);
        // Dividing by 20.0 keeps the fraction so ceiling rounds up, and 41 rows give 3 pages.
        d.GetTable("select count(*) as recordcount,ceiling(count(*)/" + PageSize + ".0) as pagecount," + page + " as page" + where, ref paging);
        DataSet ds = new DataSet();
        ds.Tables.Add(list);
        ds.Tables.Add(paging);
        return ds;
    }

    public string GenerationXML(DataTable dt)
    {
        StringBuilder xml = new StringBuilder("<list>");
        foreach (DataRow row in dt.Rows)
        {
            // Escape keeps markup characters in titles from breaking the XML.
            xml.Append("<item id=\"" + row["id"] + "\" pubtime=\"" + Convert.ToDateTime(row["pubtime"]).ToString("yyyy-MM-dd") + "\">"
                + SecurityElement.Escape(row["title"].ToString()) + "</item>");
        }
        return xml.Append("</list>").ToString();
    }
}
