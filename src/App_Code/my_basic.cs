/*
 * Turns text into uppercase pinyin initials by GB2312-encoding each character and matching its
 * two-byte code against ascending range starts, one per letter; c_string doubles single quotes.
 */
using System;
using System.Text;

public class my_basic
{
    //单引号转义
    public string c_string(string str)
    {
        return str.Replace("'", "''");
    }
    //GB2312 一级汉字中每个拼音首字母开始的编码(无 I U V)
    static int[] codes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
    static string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
    static Encoding gb2312 = Encoding.GetEncoding("gb2312");
    //type 1: 拼音首字母大写
    public string pinyin(string str, int type)
    {
        string s = "";
        foreach (char ch in str)
        {
            byte[] b = gb2312.GetBytes(ch.ToString());
            // Only two-byte GB2312 characters get a code; others get 0, which matches no range and
            // keeps the uppercased character.
            int code = b.Length == 2 ? b[0] * 256 + b[1] : 0;
            string c = ch.ToString().ToUpper();
            for (int i = 0; i < letters.Length; i++)
            {
                // Range i ends at codes[i+1], so code 45253 gives i=1 and B, and codes from 55290
                // up match nothing.
                if (code >= codes[i] && code < codes[i + 1])
                {
                    c = letters[i].ToString();
                }
            }
            s += c;
        }
        return s;
    }
}
