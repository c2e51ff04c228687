/*
 * Builds a date-to-id lookup script for all papers of one type and hands it to the page through
 * static getters. Page_Load resolves the paper type from the "id" query value (default "1") or,
 * when id is absent, from "PaperType". It then reads every paper of that type, newest first, and
 * appends one line per paper. The script text and the resolved paper id go into thread-static
 * fields.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AccessDB;
using System.Text.RegularExpressions;


namespace rl
{
	public class new_rl : System.Web.UI.Page
	{
		/// <summary>
		/// ThreadStatic gives each thread its own copy, so a getter returns what Page_Load set on
		/// the same thread.
		/// </summary>
		[ThreadStatic]
		private static string jsArray = null;
		[ThreadStatic]
		private static string peperID = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//通过id获取当前报纸Id
			string Pid = (Request.QueryString["id"] == null ? "1" : Request.QueryString["id"]);
			string paperType=null;
			string Pdate=null;
			string paperId=Pid;
			
			//通过id获取当前报纸日期
			string sqls = "SELECT TOP 1 * FROM tb_paper WHERE id = '" + Pid.Replace("'", "''") + "'";
			SqlDataReader sr = ADOX.ReturnReader(sqls);
			Match pmatch=null;
			string[] psdates=null;
			Regex re =new Regex("-");
			string tyear = null;
			string tmonth=null;
			string tday=null;
			// Only this case skips the first reader, so paperId stays "1" and no date is parsed.
			if((Request.QueryString["id"] == null) && (Request.QueryString["PaperType"]!=null))
				paperType=Request.QueryString["PaperType"];
			else
			{
				// TOP 1 yields at most one row; the fields keep null when no row matches.
				while (sr.Read())
				{
					paperType=sr["paperType"].ToString();
					Pdate = sr["publishDate"].ToString();
					paperId = sr["id"].ToString();
				}
				if(Pdate!=null)
				{
					pmatch= Regex.Match(Pdate,@"([0-9]{4})-([0-9]{1,2})-([0-9]{1,2})");
					psdates=re.Split(pmatch.ToString());
					tyear = psdates[0];
					tmonth=psdates[1];
					tday=psdates[2];
				}
			}
			//通过报纸类型按日期取出该类型的所有报纸
			sqls = "SELECT * FROM tb_paper WHERE paperType='" + (paperType == null ? null : paperType.Replace("'", "''")) + "' ORDER BY publishDate DESC";
			sr.Close();
			sr = ADOX.ReturnReader(sqls);
			string JSARR=null;
			while (sr.Read())
			{				
				paperType = sr["paperType"].ToString();
				Pdate = sr["publishDate"].ToString();
				//拆分报纸日期
				 pmatch= Regex.Match(Pdate,@"([0-9]{4})-([0-9]{1,2})-([0-9]{1,2})");
				 psdates=re.Split(pmatch.ToString());
				 tyear = psdates[0];
				 tmonth=psdates[1];
				 tday=psdates[2];
				// Pads to two digits, e.g. "2005-3-7" splits into 2005, 3, 7 and becomes
				// 2005-03-07.
				if(tmonth.Length<2)
					tmonth="0"+tmonth;
				if(tday.Length<2)
                    tday="0"+tday;
				// Adds a line such as in_cont["2005-03-07"]=12; the null start concatenates as
				// empty.
				JSARR=JSARR + "in_cont[\"" + tyear + "-" + tmonth + "-" + tday + "\"]=" + sr["id"].ToString() + "\n";
			}
			sr.Close();
			new_rl.setJsArray(JSARR);
			new_rl.setPeperID(paperId);
		}

		public static bool setJsArray(string str)
		{
			new_rl.jsArray=str;
			return true;
		}
		public static string getJsArray()
		{
			return new_rl.jsArray;
		}
		public static bool setPeperID(string str)
		{
			new_rl.peperID=str;
			return true;
		}
		public static string getpeperID()
		{
			return new_rl.peperID;
		}


		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
