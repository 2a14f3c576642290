/*
 * Holds an order status record's id, name, intro and boolean flag as private fields, marked
 * serializable.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 状态表实体类
    /// </summary>
    [Serializable]
    public class MOrderState
    {
        #region Model
        public MOrderState()
        { }
        private int _Id;
        private string _Name;
        private string _Intro;
        private bool _Flag;
       
        #endregion
    }
}
