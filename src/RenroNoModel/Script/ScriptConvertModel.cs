/*
 * Holds the formatting state that block-to-script conversion shares: whether output is at the
 * start of a line, and how many spaces of indent to prepend. Each block's script writer reads
 * GetIndentStr for its own lines. It raises the indent before writing a nested body and lowers it
 * afterwards, so those calls must stay paired.
 */
namespace RenroNo.RenroNoModel.Script
{
    public class ScriptConvertModel
    {
       
        public bool IsNewLine
        {
            get { return isNewLine; }
            set { isNewLine = value; }
        }

        /// <summary>
        /// 缩进值
        /// </summary>
        public int Indent
        {
            get { return indent; }
            set { indent = value; }
        }

        /// <summary>
        /// 增加一级缩进
        /// </summary>
        public void AddIndet()
        {
            // One level is two spaces, so two AddIndet calls give an indent of 4.
            indent+= 2;
        }

        /// <summary>
        /// 减小一级缩进
        /// </summary>
        public void DelIndet()
        {
            indent -= 2;
            // Clamped at zero, so an unmatched DelIndet leaves the indent at 0 instead of making
            // it negative.
            if (indent < 0) indent = 0;
        }        

        /// <summary>
        /// 获取当前缩进量的缩进字符串
        /// </summary>
        public string GetIndentStr
        {
            get
            {
                string returnStr = string.Empty;
                // Builds one space per indent unit. An indent of 4 yields four spaces, and 0
                // yields an empty string.
                for (int i = 0; i < indent; i++)
                {
                    returnStr += " ";
                }
                return returnStr;                                 
            }
        }

        private bool isNewLine = true;
        private int indent = 0;
    }
}
