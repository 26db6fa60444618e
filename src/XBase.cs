/*
 * Holds process-wide settings and helpers shared by the loaders and page builders. The work path
 * set through Path(string) is the base for every data, font and temporary file the other helpers
 * open. SearchVersion feeds the key DocumentHelper derives for each data file. The rest produces
 * HTML fragments: a page head and foot that wrap a table, a key-handling script, and a character
 * drawn to an image and embedded as base64.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace TextMagic
{
    public static class XBase
    {
        /// <summary>
        /// Changing this value changes the decryption key of every data file read through
        /// DocumentHelper.
        /// </summary>
        public static String SearchVersion = "2018 C2";
        public static String ApplicationVersion = "2018 C2";
        public static String ApplicationName = "明远公文规范软件";
        public static int MAX_WORD_LENGTH = 0;

        private static string _work_path = "";
        public static String Path(string p)
        {
            // The Contains check appends the version to ApplicationName only once, however often
            // this is called.
            if (!ApplicationName.Contains(ApplicationVersion)) ApplicationName += " | " + ApplicationVersion;
            // An empty argument leaves the path unchanged and just returns it. Until a non-empty
            // path is set, Path() returns an empty string.
            if (p.Length > 0) _work_path = p;
            return _work_path;
        }
        public static String Path()
        {
            return _work_path;
        }

        public static string UX( string filename )
        {
            // The whole path is lowercased first, so the matching ignores case:
            // "C:/App/DataX/a.JSONX" becomes "c:/app/datao/a.json".
            return filename.ToLower().Replace( "/datax/", "/datao/" ).Replace(".jsonx",".json");
        }

        public static string FOR_COPY()
        {
            StringBuilder content = new StringBuilder();
            content.AppendLine("<script language=\"javascript\">");
            content.AppendLine("document.onkeydown = function(){");
            content.AppendLine("   if (event.ctrlKey) { ");
            // Ctrl with key code 67 or 86 passes. Any other Ctrl combination is cancelled, and key
            // code 116 is cancelled as well.
            content.AppendLine("      if(window.event.keyCode==67 || window.event.keyCode==86) { ");
            content.AppendLine("         return true;} ");
            content.AppendLine("      else { ");
            content.AppendLine("         event.keyCode = 0; event.cancelBubble = true; return false; ");
            content.AppendLine("      } ");
            content.AppendLine("   }");
            content.AppendLine("   if (event.keyCode==116) {");
            content.AppendLine("      event.keyCode = 0; event.cancelBubble = true; return false; ");
            content.AppendLine("   }");
            content.AppendLine("   return true;");
            content.AppendLine("}");
            content.AppendLine("</script>");
            return content.ToString();
        }

        public static Bitmap Base64ToImage(String base64string)
        {
            byte[] bytes = Convert.FromBase64String(base64string);
            // The stream is not disposed, because GDI+ may read from it for as long as the Bitmap
            // is in use.
            MemoryStream memStream = new MemoryStream(bytes);
            Bitmap image = new Bitmap(memStream);
            return image;
        }

        public static String ImageToBase64(Bitmap bmp)
        {
            String strRet = "";
            try
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // The image is encoded as JPEG. Any failure is replaced by a generic exception
                // that does not carry the original.
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                strRet = Convert.ToBase64String(arr);
            }
            catch (Exception)
            {
                throw new Exception("Something wrong during convert!");
            }
            return strRet;
        }

        public static string CharacterToBase64(string zi, int size, Color front, Color back)
        {
            int c = StringHelper.Chinese2Integer(zi);

            using (Bitmap bmp = new Bitmap(64, 64))
            {
                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    // This later assignment is the smoothing mode in effect when drawing.
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.Clear(back);

                    // The font file is loaded on every call, even when the check below replaces it
                    // with a system font.
                    string file = Path() + "/Fonts/KaiXinSong.ttf";
                    PrivateFontCollection pfc = new PrivateFontCollection();
                    pfc.AddFontFile(file);
                    Font fontToDraw = new Font(pfc.Families[0], 48, FontStyle.Regular, GraphicsUnit.Point, 0);
                    // Characters whose Chinese2Integer value is below 178208 are drawn with a
                    // named system font instead of the bundled one.
                    if (c < 178208) { fontToDraw.Dispose(); fontToDraw = new Font("宋体", 48); }

                    // The -13 offset shifts the 48-point glyph left within the 64 by 64 canvas.
                    // The size argument only scales the img tag's width and height.
                    using (SolidBrush brush = new SolidBrush(front)) graphics.DrawString(zi, fontToDraw, brush, -13, 0);
                    fontToDraw.Dispose();
                    pfc.Dispose();

                    return "<img src=\"data:image/png;base64," + ImageToBase64(bmp) + "\" width=" + size + " height=" + size + " style=\"margin-bottom:-3px;\">";
                }
            }

        }

        /// <summary>
        /// Leaves html, body and a table open, so content placed after it must be table rows.
        /// Pre_Foot closes all three.
        /// </summary>
        public static string Pre_Head()
        {
            StringBuilder content = new StringBuilder();
            content.AppendLine("<!DOCTYPE html>");
            content.AppendLine("<html>");
            content.AppendLine("<head>");
            content.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            content.AppendLine("<style>");
            content.AppendLine("* { font-family:KaiXinSong,微软雅黑,宋体;font-size:21px; }");
            content.AppendLine("table { border-collapse:collapse; }");
            content.AppendLine("td { padding:5px; }");
            content.AppendLine("</style>");
            content.AppendLine("</head>");
            content.AppendLine("<body style='padding:20px;'>");
            content.AppendLine("<table width='100%' border=1 bordercolor='#AAAAAA'>");
            return content.ToString();
        }

        public static string Pre_Foot()
        {
            StringBuilder content = new StringBuilder();
            content.AppendLine("</table>");
            content.AppendLine("</body>");
            content.AppendLine("</html>");
            return content.ToString();
        }
    }
}
