using System;

namespace Library.Utils
{
    /// <summary>
    /// 安全转换
    /// </summary>
    public static class IntUtil
    {
        /// <summary>
        /// Reads a time written as DateTime ticks; empty or unreadable text gives DateTime.MinValue.
        /// </summary>
        public static DateTime ToSafeDateTime(string s)
        {
            return ToSafeDateTime(s, DateTime.MinValue);
        }

        public static DateTime ToSafeDateTime(string s, DateTime defaultValue)
        {
            long ticks;
            if (long.TryParse(s, out ticks) && ticks >= DateTime.MinValue.Ticks && ticks <= DateTime.MaxValue.Ticks)
            {
                return new DateTime(ticks);
            }
            return defaultValue;
        }
    }
}
