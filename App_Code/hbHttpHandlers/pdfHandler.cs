using System;
using System.Web;
using System.IO;
using System.Web.Caching;

using pelrilor.bll;

namespace pelrilor.hbHttpHandlers
{
    /// <summary>
    /// Summary description for pdfHandler
    /// </summary>
    public class pdfHandler : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            
            
            char[] lsep= new char[]{'/'};
            string[] urlpieces = context.Request.Url.ToString().Split(lsep);
            // The last URL segment, lowercased with ".pdf" removed, is used as the sefer id; for
            // example, ".../Sefer12.PDF" gives "sefer12".
            string s = urlpieces.GetValue(urlpieces.Length - 1).ToString().ToLower().Replace(".pdf","");
            sefer sef = bizObject.getSeferByID(s);
            string fpath = bizObject.pdfPath + sef.subfolder + '\\' + sef.filename;

            context.Response.ContentType = "application/pdf";

            dosendPDF(context, fpath);

           
        }

        void dosendPDF(HttpContext httpContext, string fpath)
        {

            Int64 startBytes = 0;
            // 20 KB is 20480 bytes per write.
            int packSize = 1024 * 20; //20 KB
            string filename = Path.GetFileName(fpath);
            using (FileStream fs = new FileStream(fpath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (BinaryReader br = new BinaryReader(fs))
            {
                Int64 fileSize = fs.Length;
                string lastUpdateTiemStamp = File.GetLastWriteTimeUtc(fpath).ToString("r");
                // The ETag joins the URL-encoded file name with its last-write time, so it changes
                // whenever the file is rewritten.
                string eTag = HttpUtility.UrlEncode(filename, System.Text.Encoding.UTF8) + lastUpdateTiemStamp;

                httpContext.Response.Clear();
                // With buffering off, each chunk goes out at Flush instead of after the whole
                // file.
                httpContext.Response.Buffer = false;
                httpContext.Response.AddHeader("Accept-Ranges", "bytes");
                httpContext.Response.AppendHeader("ETag", "\"" + eTag + "\"");
                httpContext.Response.AppendHeader("Last-Modified", lastUpdateTiemStamp);
                httpContext.Response.ContentType = "application/pdf";
                httpContext.Response.AddHeader("Connection", "Keep-Alive");
                httpContext.Response.ContentEncoding = System.Text.Encoding.UTF8;


                //If its a restart capability download (Like good DM software), Add the headers information.
                if (httpContext.Request.Headers["Range"] != null)
                {
                    //Get the Requested Bytes to restart downloading        
                    httpContext.Response.StatusCode = 206;
                    // "bytes=500-" splits into "bytes", "500" and "", so range[1] is the start
                    // offset; "bytes=-500" (the last 500 bytes) leaves range[1] empty. Any end
                    // offset is ignored and the rest of the file is sent. A non-numeric start
                    // throws.
                    string[] range = httpContext.Request.Headers["Range"].Split(new char[] { '=', '-' });
                    startBytes = range[1] == "" ? Math.Max(0, fileSize - Convert.ToInt64(range[2])) : Convert.ToInt64(range[1]);

                    // A start outside the file is answered 416 without any body.
                    if (startBytes < 0 || startBytes >= fileSize)
                    {
                        httpContext.Response.StatusCode = 416;
                        httpContext.Response.AddHeader("Content-Range", "bytes */" + fileSize);
                        return;
                    }


                }

                // Counts the bytes left from the start offset; a 100000-byte file from 60000 gives
                // 40000.
                httpContext.Response.AddHeader("Content-Length", (fileSize - startBytes).ToString());

                if (httpContext.Request.Headers["Range"] != null)
                {
                    // Added to every partial answer; the example above gives 60000-99999/100000.
                    httpContext.Response.AddHeader("Content-Range", string.Format(" bytes {0}-{1}/{2}", startBytes, fileSize - 1, fileSize));
                }

                //Start reading file using BinaryReader          

                br.BaseStream.Seek(startBytes, SeekOrigin.Begin);
                //Count of loop should be calculated based on the file size and buffer size            
                int maxCount = (int)Math.Ceiling((fileSize - startBytes + 0.0) / packSize);

                // maxCount is the remaining size divided by packSize, rounded up. For 40000 bytes
                // that is 2 writes, the last of 19520 bytes. The loop stops early when the client
                // disconnects.
                for (int k = 0; k < maxCount && httpContext.Response.IsClientConnected; k++)
                {
                    //Write binary data to the output stream to prompt for download          
                    httpContext.Response.BinaryWrite(br.ReadBytes(packSize));
                    //Flush buffer stream to client          
                    httpContext.Response.Flush();
                }
            }


        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler for each request.
                return false;
            }
        }
    }
}
