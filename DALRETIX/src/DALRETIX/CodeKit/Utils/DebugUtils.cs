/*
 * Builds a multi-line text report of an exception for logging. GetExceptionInfo writes the
 * optional message, a header line and the current local time, then hands the same builder to
 * ExceptionInfo. ExceptionInfo adds the exception's type, its message, whether it has an inner
 * exception, the method that threw it and its stack trace. When recursive is set, ExceptionInfo
 * then repeats these steps down the InnerException chain.
 */
using System.Text;

namespace DALRETIX.CodeKit.Utils
{
    public static class DebugUtils
    {
        /// <summary>
        /// 获取异常详细信息
        /// </summary>
        /// <param name="ex">异常对象</param>
        /// <param name="recursive">递归获取内部异常</param>
        /// <param name="msg">附加消息</param>
        /// <returns>异常详细信息文本</returns>
        public static string GetExceptionInfo(System.Exception ex, bool recursive = true, string msg = null)
        {
            System.Text.StringBuilder builder = new StringBuilder();
            if (!string.IsNullOrEmpty(msg))
            {
                builder.AppendLine(msg);
            }
            builder.AppendLine("ExceptionInfo：");
            builder.AppendLine(System.DateTime.Now.ToString());
            ExceptionInfo(builder, ex, recursive);
            return builder.ToString();
        }

        private static void ExceptionInfo(StringBuilder builder, System.Exception ex, bool recursive)
        {
            builder.AppendLine("Type：" + ex.GetType().ToString());
            builder.AppendLine("Message：" + ex.Message);
            builder.AppendLine("Innter Exception：" + (ex.InnerException != null).ToString());
            // TargetSite and StackTrace are null for an exception that was created but never
            // thrown, so their lines are left out in that case.
            if (ex.TargetSite != null)
            {
                builder.AppendLine("Method：" + ex.TargetSite.Name);
            }
            if (ex.StackTrace != null)
            {
                builder.AppendLine("StackTrace：");
                builder.AppendLine(ex.StackTrace);
            }
            if (!recursive)
            {
                return;
            }
            if (ex.InnerException != null)
            {
                builder.AppendLine("Exception Inner：");
                // Each inner level is written in full and the recursion goes on with true, ending
                // at the first exception whose InnerException is null.
                ExceptionInfo(builder, ex.InnerException, true);
            }
        }
    }
}
