namespace Mall.Member {
    
    
    public partial class Member_Order {
        /// <summary>
        /// headuc control.
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::Mall.Top headuc;
        /// <summary>
        /// centerleftmenu control.
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::Mall.UserCenter_Left centerleftmenu;
        /// <summary>
        /// footeruc control.
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::Mall.Footer footeruc;
    }
}
