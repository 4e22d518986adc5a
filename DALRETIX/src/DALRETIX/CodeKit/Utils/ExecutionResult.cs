namespace DALRETIX.CodeKit.Utils
{
    /// <summary>
    /// 执行结果
    /// </summary>
    public class ExecutionResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Succeed { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; }
        /// <summary>
        /// 数据
        /// </summary>
        public byte[] Data { get; set; }
        public ExecutionResult() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="succeed"></param>
        /// <param name="message"></param>
        public ExecutionResult(bool succeed, string message = null)
        {
            this.Succeed = succeed;
            this.Message = message;
        }
    }

    /// <summary>
    /// 执行结果
    /// </summary>
    public class ExecutionResult<T>
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Succeed { get; }
        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; }
        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="succeed"></param>
        /// <param name="message"></param>
        /// <param name="data"></param>
        public ExecutionResult(bool succeed, string message, T data)
        {
            this.Succeed = succeed;
            this.Message = message;
            this.Data = data;
        }
    }
}
