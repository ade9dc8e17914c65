/*
 * Decodes one fixed bitmap from the application's resource folder with a ReadAMark reader and
 * writes the serial number, or the reader's exception text, into an HTML response. The reader's
 * log, debug and configuration paths are set before the bitmap is loaded and passed to it, and
 * both bitmaps are disposed afterwards.
 */
using System;
using System.Web;
using Orbid2DMILib.RaM;
using System.Drawing;
using System.Drawing.Imaging;


namespace iTrace
{
    public class decode : IHttpHandler
    {
        
        public void ProcessRequest(HttpContext context)
        {
            // Physical application root; the log, debug and configuration paths below are built
            // from it with backslash separators.
            string appPath = context.Request.MapPath(context.Request.ApplicationPath);
            context.Response.ContentType = "text/html";
            context.Response.Write("<h1>iTrace API: /decode</h1>");
            
           Orbid2DMILib.RaM.ReadAMark pReader = new Orbid2DMILib.RaM.ReadAMark();

            pReader.CompanyToken = 3;
            pReader.MarkType = "82f";
            pReader.DecoderFlags = 98;
            pReader.LogFilename = appPath + "\\logs\\web.log";
            pReader.UseLogFile = true;
            pReader.BadImageDirectory = appPath + "\\logs\\debug";
            pReader.ConfigurationDirectory = appPath + "\\resource";

            // The same file is decoded on every request, so nothing from the request body is used.
            String fileName = System.IO.Path.Combine(appPath, "resource", "000000000000001.bmp");
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(fileName);
            System.Drawing.Bitmap bmpResultImage = null;
            string serialNumber = "";

            try
            {
                // The reader may set bmpResultImage through the ref argument, or leave it null,
                // which is why disposal checks for null.
                serialNumber = pReader.GetSerialNumberByCompany(bmp, ref bmpResultImage);
                context.Response.Write("Serial Number: " + serialNumber);
            }
            catch (Orbid2DMILib.RaM.ReadAMarkException ex)
            {
                // Only ReadAMarkException is caught; other exceptions propagate once the finally
                // block has disposed the bitmaps.
                context.Response.Write("Error" + ex);
            }
            finally
            {
                bmp.Dispose();
                if (bmpResultImage != null)
                    bmpResultImage.Dispose();
            }

        }




    
        public bool IsReusable
        {
            get {
                // ASP.NET will not reuse this handler instance for another request.
                return false;
            }
        }
    }
}
