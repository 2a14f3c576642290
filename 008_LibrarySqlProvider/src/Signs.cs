namespace Library.SqlProvider
{
    /// <summary>
    /// 并列符号: written before each condition, so a fragment follows an existing condition.
    /// </summary>
    public class JoinSign
    {
        public static readonly JoinSign And = new JoinSign(" and ");

        private JoinSign(string sign) { Sign = sign; }

        public string Sign { get; private set; }
    }

    /// <summary>
    /// 操作符号: General appends Sign then the parameter name; Like and None use Sign as a format
    /// for the parameter name or the inlined value.
    /// </summary>
    public class OperateSign
    {
        public static readonly OperateSign Equal = new OperateSign(" = ", ParameterType.General);

        public OperateSign(string sign, ParameterType parameterType)
        {
            Sign = sign;
            ParameterType = parameterType;
        }

        public string Sign { get; private set; }

        public ParameterType ParameterType { get; private set; }
    }

    /// <summary>
    /// 排序符号
    /// </summary>
    public class SortSign
    {
        public static readonly SortSign Asc = new SortSign(" asc");

        private SortSign(string sign) { Sign = sign; }

        public string Sign { get; private set; }
    }
}
