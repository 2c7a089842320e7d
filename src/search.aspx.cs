/*
 * Runs a movie search chosen by the type query value: z matches the start of the pinyin column u5,
 * m matches anywhere in the name u1, and any other value also searches u1 after counting the key
 * in alravio_key. Paging and output are handed to my_h.set_search with the table, a condition and
 * the page number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class search : System.Web.UI.Page
{
    my_conn my_c = new my_conn();
    my_basic my_b = new my_basic();
    my_html my_h = new my_html();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            int page = 1;
            // Page defaults to 1 when missing or not a number; key and type stay empty when
            // reading them throws.
            try { page = int.Parse(Request.QueryString["page"]); }
            catch { }
            String key = "";
            try { key = my_b.c_string(Request["key"]); }
            catch { }
            String stype = "";
            try { stype = Request["type"].ToString(); }
            catch { }
            if (stype == "z")  //拼音搜索
            {
                my_h.set_search("alravio_movie", "u5 like '" + key + "%'",page);
            }
            else if (stype == "m")  //影片名称搜索
            {
                my_h.set_search("alravio_movie", "u1 like '%" + key + "%'",page);
            }
            else
            {
                DataTable rs = my_c.GetTable("select * from alravio_key where u1='" + key + "'");
                // An empty key is not recorded, yet the u1 search still runs with a '%%' pattern
                // that matches every non-null name.
                if (key != "")
                {
                    if (rs.Rows.Count > 0)
                    {
                        // A known key has its count in u4 raised by one; a new key is inserted
                        // with a fixed status text in u2.
                        int hits = int.Parse(rs.Rows[0]["u4"].ToString()) + 1;
                        my_c.genxin("update alravio_key set u4=" + hits + " where id=" + rs.Rows[0]["id"].ToString() + "");
                    }
                    else
                    {
                        my_c.genxin("insert into alravio_key (u1,u2) values('" + key + "','不启用')");
                    }
                }
                my_h.set_search("alravio_movie", "u1 like '%" + key + "%'",page);
            }
        }
    }
}
