namespace InterMsg
{
    public static class ToolsID2String
    {
        /// <summary>
        /// 图标ID转文件名: the icon file is named by its id.
        /// </summary>
        public static string tran(int id)
        {
            return id.ToString();
        }
    }
}
