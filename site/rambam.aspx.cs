/*
 * Renders one Rambam halocha picked from the query string (by rid, by mfid plus rid, or by
 * sefer/hilchos/perek/halocha parts), along with its commentary links, prev/next links and, when a
 * valid hilite GUID is given, search-hit navigation. OnPreInit runs checkHilite first, which sets
 * hlStat and _currHilite; Page_Load reads both to choose the master page, the lookup path and the
 * hit handling. Page_Load then calls popSefer, which starts a chain through seferChanged,
 * hilchosChanged and perekChanged to halochaChanged. Each step binds one dropdown from the one
 * above it, and the last step renders the text. Search hits are read from the session state's
 * rambamHiliteTable, keyed by the GUID.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Collections.Generic;

using pelrilor.rambam.bll;
using pelrilor.bll;
public partial class rambam :System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState{
	
	
	/// <summary>
	/// Typed access to the profile stored on the current context.
	/// </summary>
	protected DefaultProfile Profile {
		get { return ((DefaultProfile)(this.Context.Profile)); }
	}
	
	protected ASP.global_asax ApplicationInstance {
		get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
	}	
	/// <summary>
	/// Result of checkHilite; only GoodHilite sets _currHilite.
	/// </summary>
	enum HiliteStatus {
		NoHilite=0,
		BadGUID=1,
		NotFoundExpired=2,
		GoodHilite=3	
	}	
	protected override void OnPreInit(System.EventArgs e)
	{
		// Runs in PreInit because ASP.NET lets a page set MasterPageFile only at this stage or
		// earlier, and the hilite status decides the master page.
		checkHilite(Request["hilite"]);
		if(hlStat==HiliteStatus.GoodHilite || hlStat==HiliteStatus.NotFoundExpired)
		{
			MasterPageFile = "notabs.master";
		}		
		base.OnPreInit(e);
	}

	
	/// <summary>
	/// Starts as an empty halocha so getCurrSelection can copy single query parts onto it; it
	/// becomes null when no sefer is given.
	/// </summary>
	protected halocha _currSelection=new halocha();
	protected string _currRid="";
	protected string _currHilite="";
	private string _title="";
	/// <summary>
	/// Set once in OnPreInit and read by later stages.
	/// </summary>
	private HiliteStatus hlStat=HiliteStatus.NoHilite;
	
	protected void Page_Load(object sender, EventArgs e)
	{
		Title = bizObject.getSiteName() + " Rambam";
		imgMainURLlogo.ImageUrl = bizObject.MainLogoUrl();
		if(hlStat==HiliteStatus.GoodHilite || hlStat==HiliteStatus.NotFoundExpired)
		{
			mastHead.Visible=true;
		}		
		
		if(tooManyViews()){return;}
		// A numeric rid, or no usable hilite, means a normal lookup; a good hilite then only
		// builds the hit jumper. A good hilite without a numeric rid loads the hit itself, and
		// parseHTML sets _currSelection.
		if((Request["rid"]!=null && bizObject.IsNumeric(Request["rid"]))
			|| (hlStat==HiliteStatus.BadGUID || hlStat==HiliteStatus.NoHilite))
		{
			// A request with no query values at all loads halocha 1.
			getCurrSelection(Request.QueryString.Count);			
			if(hlStat==HiliteStatus.GoodHilite)
			{
				hiliteProcessor(false);	
			}				
		}
		else if(hlStat==HiliteStatus.GoodHilite)
		{
			hiliteProcessor(true);
		}			
		if(_currSelection==null){
			plPeirush.Controls .Add (new LiteralControl("Invalid Request"));
			return;
		}		
		if(hlStat==HiliteStatus.GoodHilite)
		{
			if(Request["rid"]!=null || Request["sefer"]!=null)
			{
				// The user moved away from the hit by rid or sefer, so a placeholder at index 0
				// keeps any hit from showing as current; this also shifts hit n to index n.
				ddlHilites.Items.Insert(0,new ListItem("Select Hit", "0"));//blank out dropdown
				ddlHilites.SelectedIndex = 0;
			}
		}			
		_currRid = _currSelection.Rid.ToString();
		popSefer();
		ddlSefer.Attributes.Add("onchange","return getRambam('s');");
		ddlHilchos.Attributes .Add ("onchange","return getRambam('l');");
		ddlPerek.Attributes.Add("onchange","return getRambam('p');");
		ddlHalocha.Attributes.Add("onchange","return getRambam('h');");
		// A Rid of 0 is treated as a failed lookup or an expired search.
		if(_currRid=="0"){
			ddlHilites.Visible=false;
			lblSearchTerm.Text+=" Incorrect parameters or Query expired";
		}	
		string refr = Request.UrlReferrer ==null ? "" : Request.UrlReferrer.ToString();
		// Logs the view with client address, rid, mfid and referrer; the referrer is empty when
		// the browser sent none.
		bizRambam.incrementView(Request.UserHostAddress,_currSelection.Rid.ToString(),_currSelection.Mfid.ToString(),refr);
	}
	
	/// <summary>
	/// Returns false, so Page_Load never stops here.
	/// </summary>
	private bool tooManyViews()
	{
		return false;
	}

	protected override void OnPreRender(EventArgs e)
	{
		// Added in PreRender so the handler is present even when Page_Load returns early.
		ddlHilites.Attributes.Add("onchange","return getHit(this);");
		base.OnPreRender(e);
		
	}
	/// <summary>
	/// The order of precedence is mfid with rid first, then rid alone, then the separate location
	/// parts; a sefer is required for the last path.
	/// </summary>
	private void getCurrSelection(int qs)
	{
		if(qs==0)
		{
			_currSelection = bizRambam.getRambamByID("1");
			return;//get first
		}
		if(Request["mfid"]!=null && Request["rid"]!=null)
		{
			_currSelection = bizRambam.getRmbmAndPrshByID(Request["mfid"].ToString(),Request["rid"].ToString());
		}		
		else if(Request["rid"]!=null)
		{
			
			_currSelection = bizRambam.getRambamByID(Request["rid"].ToString());
		}		
		else
		{
			if(Request["halocha"]!=null){_currSelection.Halocha=Request["halocha"].ToString();}
			if(Request["perek"]!=null){_currSelection.Perek=Request["perek"].ToString();}
			if(Request["sefer"]!=null){_currSelection.Sefer=Request["sefer"].ToString();}
			if(Request["hilchos"]!=null){_currSelection.Hilchos=Request["hilchos"].ToString();}
			if( _currSelection.Sefer!=""){
				_currSelection = bizRambam.getHalochaByParam(_currSelection.Sefer,
					_currSelection.Hilchos ,_currSelection.Perek ,_currSelection.Halocha );
			}		
			else{
				_currSelection=null;
			}
		}
	}
	private void popSefer()
	{
		// The list is bound from bizRambam.Seforim, Value as text and Key as value; the matching
		// below compares item Text with the sefer name.
		ddlSefer.DataTextField="Value";
		ddlSefer.DataValueField="Key";
		ddlSefer.DataSource=bizRambam.Seforim;
		ddlSefer.DataBind();
		if(_currSelection!=null )
		{
			if(_currSelection.Sefer!="")
			{
				for(int n=0;n<ddlSefer.Items.Count;n++)
				{
					if(ddlSefer.Items[n].Text==_currSelection.Sefer )
					{
						ddlSefer.SelectedIndex=n;
						break;
					}
				}
			}		
			// If no item matches, the default index 0 stays and the cascade continues from the
			// first sefer.
			seferChanged();
		}
		else{
			Label lb = new Label();
			lb.Text = "No results found";
			plPeirush.Controls .Add (lb);

		}
	}

	/// <summary>
	/// Order matters: the main text is added to plRambam before peirushim can append the Raavad
	/// block after it, and doTitle reads the dropdowns bound earlier in the cascade.
	/// </summary>
	private void halochaChanged()
	{
		LiteralControl ht = new LiteralControl (_currSelection.Rambam);
		plRambam .Controls .Add (ht) ;
		peirushim();
		prevNext();
		doTitle();
	}
	
	private void doTitle()
	{
		
		string title ="";
		// The commentary title is added only when one is loaded.
		if(_currSelection.Title !="")
		{
			title =  " - פ' " +  _currSelection.Title ;
		}
		Title = bizObject.getSiteName() + 
			" - רמב\"ם הלכות " + ddlHilchos.SelectedItem.Text + 
			" פרק " + ddlPerek.SelectedItem.Text + 
			" הלכה " + ddlHalocha.SelectedItem.Text + 
			title;
	}
	
	private void prevNext()
	{
		string pnLink="";
		LiteralControl lit;
		// Rid 1 has no previous link and bizRambam.maxRambam has no next link; any hilite GUID is
		// kept in both links.
		if(_currSelection.Rid >1)
		{
			pnLink = "<a href=\"rambam.aspx?rid=" + (_currSelection.Rid -1);
			if(_currHilite!=""){pnLink += "&hilite=" + _currHilite;}
			pnLink +=  "\">Prev&nbsp;הקודם&gt;&gt;</a>";
			lit = new LiteralControl (pnLink);
			plPrev .Controls .Add(lit);
		}
		if(_currSelection.Rid <bizRambam.maxRambam)
		{		
			pnLink = "<a href=\"rambam.aspx?rid=" + (_currSelection.Rid +1);
			if(_currHilite!=""){pnLink += "&hilite=" + _currHilite;}
			pnLink +=  "\">&lt;&lt;Next&nbsp;הבא</a>";
			lit = new LiteralControl (pnLink);
			plNext .Controls .Add(lit);
		}		
	}
	private void peirushim()
	{
		
		string cls="";
		string style , linkP="" ;
		LiteralControl lit;
		// Each commentary becomes a link that reloads the page with its mfid, except the Raavad,
		// which is shown inline under the text.
		foreach(KeyValuePair li in _currSelection.Allpeirushim)
		{
			cls="linky";
			style="";
			linkP="";
			if (li.Value =="השגות הראבד"){
				showRaavad(li.Key);
			}
			else{
				// A link is marked active when its key matches the loaded mfid, or when its name
				// equals the title that parseHTML took from a search hit.
				if ((_currSelection.Title !="" || _title!="") && (li.Key==_currSelection.Mfid.ToString() ||li.Value==_title))
				{
					cls = "activelinky";
					style = "id=\"selPeirush\"";
				}
				linkP = "<div class=\"" + cls + "\" >" +
				"<div style=\"width:90px;float:right\">" + 
				"<a style=\"text-decoration:none\" " + style + " href=\"rambam.aspx?mfid=" + li.Key + "&rid=" + _currSelection.Rid ;
				
				if (_currHilite != "") {linkP +=  "&hilite=" + _currHilite;}
				linkP += "\">" + li.Value +"</a></div>"	+ 
					"~<div style=\"clear:both\"></div></div>";
				// The "~" placeholder marks where the bio icon, or nothing, is inserted.
				linkP = linkP.Replace("~",bioLink(li.Value));
				lit = new LiteralControl(linkP);
				plPeirushimlist .Controls .Add(lit);
			}
		}
		// A loaded commentary takes priority; a bio is shown only when no commentary is loaded and
		// bid is numeric.
		if(_currSelection.Title!=""){		
			showPeirush();		}
		else if( bizObject.IsNumeric(Request["bid"])){
			showBio(int.Parse(Request["bid"].ToString()));		}
	}
	
	private void showBio(int bid)
	{
		LiteralControl lit=new LiteralControl(bizRambam.getBio(bid));
		plPeirush .Controls .Add (lit);
	}
	
	private string bioLink(string pname)
	{
		// The lookup is by commentary name; names without an entry get no icon.
		object bid = bizRambam.allBios[pname];
		if(bid!=null)
		{
			return "<div class=\"bio\" title=\"אודות פירוש זה About this Peirush\" onclick=\"return showbio(" + bid.ToString() +"," + _currSelection.Rid.ToString() + ")\" >i</div>";
		}
		return "";
	
	}
	private void showRaavad(string id)
	{
		string rv = bizRambam.getPrshByID(id);
		if(rv!=null)
		{
			rv = rv.Trim();
			if(rv.EndsWith("<br />"))
			{
				// Removes a trailing "<br />" (6 characters), so "text<br />" becomes "text".
				rv = rv.Substring(0,rv.Length-6);
			}
			rv = "<div class=\"raavad\"><span style=\"color:#AF3D03;cursor:pointer\" title=\"אודות פורים זה About this Peirush\" onclick=\"return showbio(" 
				+  bizRambam.allBios["השגות הראבד"].ToString() + 
				"," + _currSelection.Rid.ToString() + ")\" >השגות הראבד&nbsp;&nbsp;&nbsp;</span>" 
				+ rv + "</div>";
			plRambam .Controls .Add (new LiteralControl(rv));
		}
		
	}
	private void showPeirush()
	{
		string sht ="";
		string[] spl =_currSelection.ShayichTo.Split(' ');
		// ShayichTo holds space-separated halacha numbers; a note appears only for more than one,
		// so "3 4" is shown as "3, 4".
		if(spl.Length>1)
		{
			sht = "<span style=\"font-weight:bold\">[שייך להלכה " + _currSelection.ShayichTo.Replace(" ",", ") +
				"]</span><br />";
		}		
		LiteralControl lit = new LiteralControl(sht + _currSelection.Peirush);
		plPeirush .Controls .Add (lit);
	}
	private void seferChanged()
	{
		// Each cascade level queries by the selected item's Text from the level above and
		// re-selects the item whose Text equals the matching _currSelection field.
		SortedList sl = bizRambam.Hilchos(ddlSefer.Items [ddlSefer.SelectedIndex].Text);
		ddlHilchos.DataTextField="Value";
		ddlHilchos.DataValueField="Key";
		ddlHilchos.DataSource = sl;
		ddlHilchos.DataBind();
		if(_currSelection.Hilchos!="")
		{
			for (int n=0 ;n<ddlHilchos.Items.Count ;n++ )
			{
				if(ddlHilchos.Items[n].Text ==_currSelection.Hilchos)
				{
					ddlHilchos.SelectedIndex = n;
					break;
				}
			}
		}
		hilchosChanged();
	}
	private void hilchosChanged()
	{
		SortedList sl = bizRambam.Perokim(ddlHilchos.Items[ddlHilchos.SelectedIndex].Text);
		ddlPerek.DataTextField="Value";
		ddlPerek.DataValueField="Key";
		ddlPerek.DataSource = sl;
		ddlPerek.DataBind();
		if(_currSelection.Perek!="")
		{
			for(int n=0;n<ddlPerek.Items .Count;n++)
			{
				if(ddlPerek.Items[n].Text==_currSelection.Perek)
				{
					ddlPerek.SelectedIndex =n;
					break;
				}
			}
		}
		perekChanged();
	}
	private void perekChanged()
	{
		SortedList sl = bizRambam.Halochos(ddlHilchos.Items[ddlHilchos.SelectedIndex].Text,
			ddlPerek.Items[ddlPerek.SelectedIndex].Text);
		ddlHalocha.DataTextField="Value";
		ddlHalocha.DataValueField="Key";
		ddlHalocha.DataSource = sl;
		ddlHalocha.DataBind();
		if(_currSelection.Halocha!="")
		{
			for( int n=0;n<ddlHalocha .Items .Count;n++)
			{
				if(ddlHalocha.Items[n].Text==_currSelection.Halocha)
				{
					ddlHalocha.SelectedIndex=n;
					break;
				}
			}
		}
		halochaChanged();
	}

	private void checkHilite(string p)
	{
		// No parameter means no hilite; a parameter that is not a GUID is BadGUID; a missing
		// state, table or entry counts as expired.
		if(p==null){hlStat = HiliteStatus.NoHilite;return;}
		if(!bizObject.IsGuid(p))
		{			
			hlStat  = HiliteStatus.BadGUID;
			return;
		}
		state s = bizObject.currState();
		if(s==null || s.rambamHiliteTable==null || s.rambamHiliteTable[p]==null)
		{
			hlStat = HiliteStatus.NotFoundExpired;			
			return;
		}
		//otherwise it's a valid request
		hlStat = HiliteStatus.GoodHilite ;
		_currHilite = p;
	}

	private void hiliteProcessor(bool getHiliteText)
	{	int Hitnum=1;
		// If int.Parse throws, the hit number falls back to 1.
		if(Request["hitnum"]!=null && bizObject.IsNumeric(Request["hitnum"]))
		{
			try{
				Hitnum = int.Parse(Request["hitnum"]);
			}catch{Hitnum=1;}
		}
		state s = bizObject.currState();
		if(s==null || s.rambamHiliteTable==null)
		{
			showNone();
			return;
		}

		List<rambamHilite> rhl = (List<rambamHilite>)s.rambamHiliteTable[_currHilite];
		// The entry can be gone even after checkHilite found it.
		if(rhl==null)
		{
			lblSearchTerm.Text = "Search session has expired";
			return;
		}
		// The requested hit number is clamped into 1..Count, and to the maxUIResults hits that
		// showJumper lists, so hitnum=0 becomes 1 and hitnum=99 with 20 hits becomes 20.
		if(Hitnum > Math.Min(rhl.Count, bizObject.maxUIResults))
		{
			Hitnum = Math.Min(rhl.Count, bizObject.maxUIResults);
		}
		else if(Hitnum < 1)
		{
			Hitnum = 1;
		}
		// The jumper must be filled before SelectedIndex is set; Hitnum is 1-based.
		showJumper(rhl);
		ddlHilites.SelectedIndex = Hitnum-1;
		addNavigators(Hitnum);
		if(getHiliteText)
		{
			showRequestedHit(rhl,Hitnum);	
		}
		// Every hit in the list is expected to carry the same search terms, so the first is used.
		lblSearchTerm.Text = rhl[0].SearchTerms;
	}
	
	private void showRequestedHit(List<rambamHilite> rhl, int Hitnum)
	{
		// Only peirush hits are added here; for Rambam hits parseHTML stores the text in
		// _currSelection.Rambam, and halochaChanged renders it later.
		if(Hitnum <1){return;}
		//gather text/peirush etc.
		genDTrambam gd = new genDTrambam();
		
		string htmlout = gd.HTMLoutput(rhl[Hitnum-1]);
		if(htmlout.Length >0)
		{
			htmlout = parseHTML(htmlout,rhl[Hitnum-1]);
			if(rhl[Hitnum-1].IsPeirush)
			{
				plPeirush.Controls .Add (new LiteralControl(htmlout));
			}
		}		
		else{
			plRambam .Controls .Add (new LiteralControl("Error retrieving text..."));
		}
	}
	
	private string parseHTML(string html, rambamHilite rhl)
	{
		//assumes that everything is formatted correctly. for the most part...
		
		int s=0;
		int e=0;
		string r="";
		// For Rambam files the id is the text after the first "=" in InputFile, so a name whose
		// only "=" comes before 57 gives "57". The text is cut at fixed offsets around the
		// "rcopy:" and "search:" markers.
		if(rhl.InputFile.IndexOf("rambam")>=0)
		{
			try{
				s = rhl.InputFile.IndexOf("=");
				r = rhl.InputFile.Substring(s+1,rhl.InputFile.Length -s-1);
				_currSelection = bizRambam.getRambamByID(r);
				s = html.IndexOf("rcopy:")+9;
				e = html.IndexOf("search:")-3;
				html = html.Substring(s,e-s-1);
			}catch{}
			_currSelection.Rambam = html;
		}
		else
		{
			// For commentary files the title lies between "mtitle:" and "msefer:", and the body
			// runs from "mcopy:" up to "msearch:". If a later step throws, html keeps the
			// title-prefixed value built before it.
			try{
				s = html.IndexOf("mtitle:")+10;
				e = html.IndexOf("msefer:")-3;
				_title = html.Substring(s,e-s);
				s = html.IndexOf("mcopy:") +8;
				html = "<b>" + _title + "</b><br/>" + 
					html.Substring(s,html.Length -s);
				s = html.IndexOf("msearch:");
				html = html.Substring(0,s);
			}catch{}
			_currSelection = bizRambam.getRambamByID(rhl.Rid );
		}
		return html; 
	}
	
	private void showJumper(List<rambamHilite> rhl)
	{
		// The dropdown is never filled a second time.
		if(ddlHilites.Items.Count >0)
		{
			return;
		}
		int uiMax = bizObject.maxUIResults;
		for(int n=1;n<=rhl.Count ;n++)
		{
			// Items read as "n (score%)" with value n, up to bizObject.maxUIResults items.
			ddlHilites.Items.Add(new ListItem(n + " (" + rhl[n-1].Score + "%)" , n.ToString()));
			if(n >= uiMax)
			{
				return;
			}
		}
	}	
	
	private void addNavigators(int hitNum)
	{
		// Hit navigation is hidden while the user browses by rid or sefer.
		if(Request["rid"]!=null || Request["sefer"]!=null)return;
		string links = "<a href=\"rambam.aspx?hilite=" +_currHilite ;
		// "@" takes the hit number and "#" the link text; for hitNum 3, the links point to
		// hitnum=2 and hitnum=4.
		links+="&hitnum=@\"  >#</a>";
		LiteralControl lit;
		
		if(hitNum>1)
		{
			int prev = hitNum-1;
			string pl = links.Replace("@",prev.ToString());
			pl= pl.Replace("#","Previous הקודם&gt;&gt;");
			lit = new LiteralControl(pl);
			phPrev.Controls.Add(lit);
		}
		// hitNum is 1-based, so the last item in the dropdown gets no next link.
		if(hitNum < ddlHilites.Items.Count)
		{
			int nx = hitNum+1;
			string nl = links.Replace ("@",nx.ToString());
			nl = nl.Replace ("#","&lt;&lt;Next הבא");
			lit=new LiteralControl(nl);
			phNext.Controls.Add(lit);
		}
	}	
	
	private void showNone()
	{
		lblSearchTerm.Text = "Incorrect request parameters";
	}
}
