namespace Wallpaper.Infrastructure.Model
{
    /// <summary>
    /// 任务执行结果
    /// </summary>
    public class TaskResult<T> : TaskResult
    {
        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; set; }
    }


    /// <summary>
    /// Non-generic base so results without data share Success, Method and Message.
    /// </summary>
    public class TaskResult
    {
        /// <summary>
        /// 执行成功
        /// </summary>
        public bool Success { get; set; }


        /// <summary>
        /// 任务名
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// 任务描述
        /// </summary>
        public string Message { get; set; }
    }
}
