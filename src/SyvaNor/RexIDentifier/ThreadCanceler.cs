namespace SyvaNor.RexIDentifier
{
    /// <summary>
    /// 线程取消标志：界面线程调用 Cancel，工作线程的循环查看 IsCancellationRequested 后退出。
    /// </summary>
    public class ThreadCanceler
    {
        private volatile bool cancelled;

        public bool IsCancellationRequested
        {
            get { return cancelled; }
        }

        public void Cancel()
        {
            cancelled = true;
        }

        //新的循环开始前复位
        public void Reset()
        {
            cancelled = false;
        }
    }
}
