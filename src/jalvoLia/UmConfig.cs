using System.Collections.Generic;

namespace jalvoLia
{
    /// <summary>
    /// Analytics parameters, each "name@value".
    /// </summary>
    public static class UmConfig
    {
        /// <summary>
        /// A new list of the values that every event shares.
        /// </summary>
        public static List<string> SetCommonParam()
        {
            List<string> datas = new List<string>();
            datas.Add(string.Format("level@{0}", GameGlobalData.ActualLevel));
            datas.Add(string.Format("coin@{0}", GameGlobalData.CurCoin));
            datas.Add(string.Format("fail@{0}", GameGlobalData.FailCount));
            return datas;
        }
    }
}
