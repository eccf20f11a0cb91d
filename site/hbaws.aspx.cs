/*
 * Looks up a lesson record by the rid query value, finds its English audio file, signs it as an S3
 * link and writes an HTML anchor that opens an embedded player in an overlib popup. Page_Load
 * calls getFilePath, which resolves the record through bizRambam and passes the object key to doS3
 * for signing. A failure or missing value becomes an empty string, so the response is then empty.
 */
using System;
using System.Configuration;
using com.amazon.s3.rest;
using pelrilor.rambam.bll;
using webtools;
using System.Drawing;

public partial class hbaws : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string rid = Request["rid"];
        // With no rid parameter, nothing at all is written to the response.
        if (rid != null)
        {
            string path = getFilePath(rid.ToString());
            // An empty path skips the wrapping, so Response.Write emits an empty string.
            if (path != "")
            {
                // The site colour is converted to HTML form so the popup caption and background
                // match the site.
                string clr = ColorTranslator.ToHtml(bizObject.siteColor());
                path = "<EMBED src=" + path + " width=200 height=50 autoplay=true controller=true cache=true loop=false></EMBED>";
                // The embed markup goes inside a single-quoted JavaScript string that is passed to
                // overlib.
                path = "<a href=\"javascript:void()\" onclick=\"return overlib('" + path;
                path += "',WIDTH,200, CAPTION,'English Shiur',HEIGHT,30,DRAGCAP,CLOSECLICK,STICKY,DRAGGABLE,CGCOLOR,'" + clr + "',BGCOLOR,'" + clr + "',FGCLASS,'faint')\">English Audio</a>";
            }
            Response.Write(path);
        }

    }
    private string getFilePath(string rid)
    {
        try
        {
            halocha hal = bizRambam.getRambamByID(rid);
            string path = bizRambam.getEngShiur(hal.Hilchos, hal.Perek, hal.Halocha);
            if (path != null && path != "")
            {
                // Stripping the public host leaves the object key relative to the bucket, which
                // doS3 signs; a path on any other host passes through unchanged.
                path = path.Replace("http://audio.aldero.org/", ""); //replace actual path to file path
                return doS3(path);
            }
        }
        catch (Exception ex)
        {
            bizObject.logErrs(ex.ToString());
            return "";
        }

        // Reached when the record has no English audio path.
        return "";

    }
    private string doS3(string filepath)
    {
        if (filepath != null && filepath != "")
        {
            try
            {
                string accessKey = ConfigurationManager.AppSettings.Get("com.amazonaws.s3.AccessKey");
                string secret = ConfigurationManager.AppSettings.Get("com.amazonaws.s3.SecretKey");
                string bucket = ConfigurationManager.AppSettings.Get("bucketname");

                QueryStringAuthGenerator Generator = new QueryStringAuthGenerator(accessKey, secret, true);
                // Expiry is set before get, since get builds the signed query from it.
                Generator.ExpiresIn = 3600000;
                string url = Generator.get(bucket, filepath, null);
                return url;
            }
            catch (Exception ex)
            {
                // Signing failures are logged, like getFilePath's, and yield empty output.
                bizObject.logErrs(ex.ToString());
                return "";
            }
        }
        return "";
    }
}
