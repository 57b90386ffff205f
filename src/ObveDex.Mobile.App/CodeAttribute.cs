/*
 * Holds a code string and its remark as two plain get/set properties; neither property checks or
 * changes its value.
 */
namespace ObveDex.Mobile.App
{
    public class CodeAttribute
    {
        private string code;
        private string remark;

        #region プロパティー

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        #endregion
    }
}
