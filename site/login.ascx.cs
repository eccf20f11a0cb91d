using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Code-behind for login.ascx; the markup's Inherits="login" binds to this class name, so
/// renaming one needs the other.
/// </summary>
public class login : System.Web.UI.UserControl {
  //*** Variables
  protected System.Web.UI.WebControls.Label lblnotfound;
  protected System.Web.UI.WebControls.TextBox txtUserID;
  protected System.Web.UI.WebControls.TextBox txtPwd;
  protected System.Web.UI.WebControls.CheckBox cbCookie;
  protected System.Web.UI.WebControls.Button btnLogin;
  protected System.Web.UI.WebControls.Button btnNewUser;
  protected System.Web.UI.WebControls.Panel pnlLogin;

  //*** Properties
  protected System.Web.Profile.DefaultProfile Profile {
    get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
  }
  protected ASP.global_asax ApplicationInstance {
    get { return (ASP.global_asax)Context.ApplicationInstance; }
  }
  protected void Page_Load(object sender, EventArgs e) {
  }

  //*** Selection was made.
  protected void btnLogin_Click(object sender, EventArgs e) {
    // "> 5" after Trim is the same six-character minimum that registration checks with "< 6";
    // padding spaces don't count.
    if ((txtUserID.Text.Trim().Length > 5) && (txtPwd.Text.Trim().Length > 5)) {
      //*** Check that user exists and that pwd is correct.
      string guid = pelrilor.user.bll.bizUser.goodLogin(txtUserID.Text.Trim(), txtPwd.Text.Trim());

      // An empty string from goodLogin means the ID or password did not match.
      if (guid == "") {
        lblnotfound.Text = "Incorrect Login";
        lblnotfound.Visible = true;
      }
      else {
        //*** User is good, assign cookie.
        assignCookie(guid);
      }
    } else {
      lblnotfound.Text = "Incorrect Login";
      lblnotfound.Visible = true;
      // Only the user ID is cleared here; a failed match above leaves both fields as typed.
      txtUserID.Text = "";
    }
  }

  private void assignCookie(string guid) {
    //*** On success
    lblnotfound.Visible = false;
    //*** Store cookie for future visits / is desired.
    if (cbCookie.Checked) {
      // Without the checkbox no cookie is written, so success only hides the error label.
      HttpCookie cookie = new HttpCookie("hbLogin", guid);
      cookie.Expires = System.DateTime.Now.AddYears(3);
      cookie.HttpOnly = true;
      // Marked Secure only when this request came over HTTPS, so plain HTTP sign-ins still receive
      // it.
      cookie.Secure = Request.IsSecureConnection;
      Response.Cookies.Add(cookie);
    }
  }

  //*** Create new user
  protected void btnNewUser_Click(object sender, EventArgs e) {
    if ((txtUserID.Text.Trim().Length < 6) || (txtPwd.Text.Trim().Length < 6)) {
      lblnotfound.Text = "Minimum of 6 Chars required for both fields";
      lblnotfound.Visible = true;
    } else {
      string guid = pelrilor.user.bll.bizUser.createLogin(txtUserID.Text.Trim(), txtPwd.Text.Trim());
      // An empty string from createLogin is reported as a taken user ID.
      if (guid == "") {
        lblnotfound.Text = "User ID exists";
        lblnotfound.Visible = true;
        txtPwd.Text = "";
      }
      else {
        //*** User is good, assign cookie.
        assignCookie(guid);
      }
    }
  }

  public login() {
  }
}
