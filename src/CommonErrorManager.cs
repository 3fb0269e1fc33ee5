using System;
using System.Net;
using System.Windows.Forms;

namespace talnetra
{
    public static class CommonErrorManager
    {
        private static string _LastErrorString = string.Empty;
        public static string LastErrorString
        {
            get { return _LastErrorString; }
        }

        public static void ParseException(Exception ex)
        {
            ParseException(ex, false);
        }

        /// <summary>
        /// A SOAP fault carries the server's own text in its message; a WebException without an
        /// HTTP answer means the server could not be reached.
        /// </summary>
        public static void ParseException(Exception ex, bool IsShowMessage)
        {
            if (ex is WebException && ((WebException)ex).Status != WebExceptionStatus.ProtocolError)
                _LastErrorString = "Нет связи с сервером. Проверьте подключение к сети.";
            else
                _LastErrorString = ex.Message;
            if (IsShowMessage)
                MessageBox.Show(_LastErrorString, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }
}
