/*
 * Builds the online play page for one movie, repeating the load, hit counting, link extraction and
 * u4/u5 update of down.aspx so page indexes match that page's list. The selected link goes to t2,
 * and t1 gets a numbered link per file, each followed by a link back to down.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

public partial class play : System.Web.UI.Page
{
    my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    public string t1 = "";
    public string t2 = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            int id = int.Parse(Request.QueryString["id"].ToString());
            DataTable rs = my_c.GetTable("select * from alravio_movie where id=" + id + "");
            if (rs.Rows.Count == 0) { Response.StatusCode = 404; Response.Write("影片不存在"); Response.End(); }
            this.Title = rs.Rows[0]["u1"].ToString() + "高清免费在线播放";
            int hits = int.Parse(rs.Rows[0]["hits"].ToString()) + 1;
            my_c.genxin("update alravio_movie set hits=" + hits + " where id=" + id + "");
            int page = 0;
            try
            {
                // A missing or non-numeric page falls back to 0, the first link.
                page = int.Parse(Request.QueryString["page"]);
            }
            catch { }
            string file = "";
            Regex r = new Regex("WORD-WRAP: break-word.*?rmvb", RegexOptions.Singleline);
            MatchCollection matches = r.Matches(rs.Rows[0]["u3"].ToString());
            foreach (Match c in matches)
            {
                Regex r1 = new Regex("http://.*?rmvb|ftp://.*?rmvb|ftp://.*?rm|http://.*?rm", RegexOptions.Singleline);
                MatchCollection matches1 = r1.Matches(c.ToString());
                foreach (Match mt in matches1)
                {     
                    // Same rule as down.aspx: a link already contained in the joined string is not
                    // added again.
                    if (file.IndexOf(mt.ToString())== -1)
                    {    
                    if (file == "")
                        {
                        file = mt.ToString();
                        }
                        else
                        {
                        file += "{alravio:file}" + mt.ToString(); 
                        }
                    }
                }
            }    
            try
            {
                my_c.genxin("update alravio_movie set u4='" + file.Replace("'", "''") + "', u5='" + my_b.pinyin(rs.Rows[0]["u1"].ToString(), 1).Replace("'", "''") + "' where id=" + rs.Rows[0]["id"].ToString() + "");
            }
            catch { }
            if (file != "")
            {
                String[] files = Regex.Split(file, "{alravio:file}");
                // Negative or too-large indexes also reset to 0, so files[page] cannot go out of
                // range; with 3 links, page=3 shows the first.
                if (page < 0 || page >= files.Length) page = 0;
                for (int i = 0; i < files.Length; i++)
                {
                    // Holds the selected link; t2 stays empty when no link was found.
                    t2 = files[page];
                    if (i > 0)
                    {
                        // Starts a new line before every tenth link: with 25 links, breaks go
                        // before [10] and [20], giving rows of 10, 10 and 5.
                        if (i % 10 == 0)
                        {
                            t1 = t1 + "<br>";
                        }
                    }
                    t1 += "<a href='play.aspx?id=" + Request.QueryString["id"] + "&page=" + i + "'>[" + i + "]</a>&nbsp;<a href=down.aspx?id=" + Request.QueryString["id"] + ">下载</a>&nbsp;&nbsp;";
                }
            }
        }
    }
}
