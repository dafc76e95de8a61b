/// <summary>
/// Lets a worker await a pause that another thread switches on and off, and pairs that pause with
/// cancellation. The pause state is a TaskCompletionSource that exists only while paused, and
/// resuming completes its task so that every awaiter continues. PauseOrCancelTokenSource owns one
/// pause source and one CancellationTokenSource and passes both to the PauseOrCancelToken that
/// workers check between steps.
/// </summary>
public class PauseTokenSource 
{
    /// <summary>
    /// Null means running; the field is volatile so that readers see the latest swap.
    /// </summary>
    private volatile System.Threading.Tasks.TaskCompletionSource<bool> m_paused;
    internal static readonly System.Threading.Tasks.Task s_completedTask = System.Threading.Tasks.Task.FromResult(true);

    public bool IsPaused
    {
        get { return m_paused != null; }
        set
        {
            if (value)
            {
                // A new source is installed only when none exists, so a second pause keeps the
                // task that earlier waiters already await.
                System.Threading.Interlocked.CompareExchange(
                    ref m_paused, new System.Threading.Tasks.TaskCompletionSource<bool>(), null);
            }
            else
            {
                // Retries if another thread swapped the field in between; only the thread that
                // removes the source completes it.
                while (true)
                {
                    var tcs = m_paused;
                    if (tcs == null) return;
                    if (System.Threading.Interlocked.CompareExchange(ref m_paused, null, tcs) == tcs)
                    {
                        tcs.SetResult(true);
                        break;
                    }
                }
            }
        }
    }

    public PauseToken Token { get { return new PauseToken(this); } }

    internal System.Threading.Tasks.Task WaitWhilePausedAsync()
    {
        var cur = m_paused;
        return cur != null ? cur.Task : s_completedTask;
    }
}

public struct PauseToken
{
    private readonly PauseTokenSource m_source;
    internal PauseToken(PauseTokenSource source) { m_source = source; }

    /// <summary>
    /// A default PauseToken has no source and is never paused.
    /// </summary>
    public bool IsPaused { get { return m_source != null && m_source.IsPaused; } }

    public System.Threading.Tasks.Task WaitWhilePausedAsync()
    {
        return IsPaused ?
            m_source.WaitWhilePausedAsync() :
            PauseTokenSource.s_completedTask;
    }
}

public class PauseOrCancelTokenSource : System.IDisposable
{
    private PauseTokenSource pts = new PauseTokenSource();
    private System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();

    public PauseOrCancelToken Token { get { return new PauseOrCancelToken(pts, cts); } }

    public void Pause()
    {
        pts.IsPaused = true;
    }

    public void Resume()
    {
        pts.IsPaused = false;
    }

    public bool IsPaused()
    {
        return pts.IsPaused;
    }

    public void Cancel()
    {
        cts.Cancel();
    }

    public bool IsDisposed
    {
        get { return cts == null; }
    }

    public void Dispose()
    {
        if (cts != null)
        {
            cts.Dispose();
            cts = null;
        }
    }
}

public class PauseOrCancelToken
{
    private PauseToken pt;
    private System.Threading.CancellationToken ct;

    public PauseOrCancelToken(PauseTokenSource pts, System.Threading.CancellationTokenSource cts)
    {
        pt = pts.Token;
        ct = cts.Token;
    }

    public System.Threading.CancellationToken CancellationToken { get { return ct; } }

    public async System.Threading.Tasks.Task PauseIfRequested()
    {
        await pt.WaitWhilePausedAsync();
    }

    public void CancelIfRequested()
    {
        ct.ThrowIfCancellationRequested();
    }

    /// <summary>
    /// Cancellation is checked only before waiting, so a cancel issued during a pause is seen at
    /// the next call after a resume.
    /// </summary>
    public async System.Threading.Tasks.Task PauseOrCancel()
    {
        ct.ThrowIfCancellationRequested();
        await pt.WaitWhilePausedAsync();
    }
}
