// Stand-in for the outside mark-reader library, which no registry serves:
// it hands the decoding of the mark to ZXing.Net.
using System;
using System.Drawing;
using ZXing;

namespace Orbid2DMILib.RaM
{
    public class ReadAMark
    {
        public int CompanyToken { get; set; }
        public string MarkType { get; set; }
        public int DecoderFlags { get; set; }
        public string LogFilename { get; set; }
        public bool UseLogFile { get; set; }
        public string BadImageDirectory { get; set; }
        public string ConfigurationDirectory { get; set; }

        public string GetSerialNumberByCompany(Bitmap image, ref Bitmap resultImage)
        {
            Result result = new BarcodeReader().Decode(image);
            if (result == null)
                throw new ReadAMarkException("No mark found in the image");
            return result.Text;
        }
    }

    public class ReadAMarkException : Exception
    {
        public ReadAMarkException(string message) : base(message) { }
    }
}
