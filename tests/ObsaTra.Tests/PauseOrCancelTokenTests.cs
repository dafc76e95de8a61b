/*
 * Checks PauseOrCancelTokenSource through its token: after Pause, PauseIfRequested returns a task
 * that stays incomplete until Resume, and Cancel makes CancelIfRequested throw
 * OperationCanceledException.
 */
using System;
using System.Threading.Tasks;
using Xunit;

namespace ObsaTra.Tests
{
    /// <summary>Pause/Resume and Stop of a run, as the extraction checks them between pages.</summary>
    public class PauseOrCancelTokenTests
    {
        [Fact]
        public async Task PauseHoldsTheRunUntilResume()
        {
            var cts = new PauseOrCancelTokenSource();
            var token = cts.Token;
            cts.Pause();

            // Taken after Pause, so the task must wait; the 50 ms delay gives it time to finish if
            // it were not held.
            var waiting = token.PauseIfRequested();
            await Task.Delay(50);
            Assert.False(waiting.IsCompleted);
            Assert.True(cts.IsPaused());

            cts.Resume();
            // The timeout makes the test fail instead of hang if Resume does not release the wait.
            await waiting.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.False(cts.IsPaused());
            // Without a Cancel, the check after resuming must not throw.
            token.CancelIfRequested();
        }

        [Fact]
        public void StopMakesTheNextCheckThrow()
        {
            var cts = new PauseOrCancelTokenSource();
            var token = cts.Token;
            token.CancelIfRequested();

            cts.Cancel();

            Assert.Throws<OperationCanceledException>(() => token.CancelIfRequested());
        }

        [Fact]
        public async Task StopDuringAPauseIsSeenAfterResume()
        {
            var cts = new PauseOrCancelTokenSource();
            var token = cts.Token;
            cts.Pause();
            var waiting = token.PauseIfRequested();

            cts.Cancel();
            // Cancel alone does not release a paused wait; only Resume completes it, and the
            // cancel is raised by the next check.
            Assert.False(waiting.IsCompleted);
            cts.Resume();
            await waiting.WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Throws<OperationCanceledException>(() => token.CancelIfRequested());
            await Assert.ThrowsAsync<OperationCanceledException>(() => token.PauseOrCancel());
        }
    }
}
