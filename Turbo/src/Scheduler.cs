/*
 * Runs an action after a delay that a token can cancel, and cancels a token source while
 * tolerating one that was already disposed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Turbo {
    public class Scheduler : Scheduling {
        public void Schedule(
            int millisecondsDelay, CancellationToken cancellationToken, Action<Task> action) {
            try {
                // ContinueWith with default options runs the action even when the delay is
                // cancelled, passing it the cancelled task.
                Task.Delay(millisecondsDelay, cancellationToken).ContinueWith(action);
            } catch(AggregateException ae) {
                foreach(var e in ae.InnerExceptions) {
                    if(e is TaskCanceledException)
                        continue;
                    else
                        throw ae;
                }
            }
        }
        /// <summary>
        /// Because the source is disposed after cancelling, a second Cancel on it throws
        /// ObjectDisposedException, which is swallowed here.
        /// </summary>
        public void Cancel(CancellationTokenSource cancelTokenSource){
            try{
                cancelTokenSource.Cancel();
                cancelTokenSource.Dispose();
            }catch(ObjectDisposedException){}
        }
    }
}
