/*
 * Writes one page of search results from the given table straight to the current response as
 * links, then numbered page links that carry the request's key and type.
 */
using System;
using System.Data;
using System.Web;

public class my_html
{
    my_conn my_c = new my_conn();
    //搜索结果,每页20条,按id倒序
    public void set_search(string table, string where, int page)
    {
        HttpContext ctx = HttpContext.Current;
        DataTable rs = my_c.GetTable("select * from " + table + " where " + where + " order by id desc");
        string html = "";
        for (int i = 0; i < rs.Rows.Count; i++)
        {
            // Row i belongs to page i/20+1, so rows 20 to 39 show on page 2, and an out-of-range
            // page lists no rows.
            if (i / 20 + 1 == page)
            {
                html += "<a href=down.aspx?id=" + rs.Rows[i]["id"].ToString() + ">" + rs.Rows[i]["u1"].ToString() + "</a><br>";
            }
        }
        //分页
        string link = "search.aspx?key=" + HttpUtility.UrlEncode(ctx.Request["key"]) + "&type=" + HttpUtility.UrlEncode(ctx.Request["type"]) + "&page=";
        // The page count rounds up: 41 rows give 3 links, and no rows give none.
        for (int p = 1; p <= (rs.Rows.Count + 19) / 20; p++)
        {
            html += "<a href='" + link + p + "'>" + p + "</a>&nbsp;";
        }
        ctx.Response.Write(html);
    }
}
