/*
 * Waits in the background for a license key tied to a payment session and reports the result
 * through two events: KeyReceived with a non-empty key, or KeyReceiveFailed on an empty result, a
 * cancellation or any exception. Start and stop share a running flag and a cancellation source
 * under one lock. A start while running is ignored, and a stop while idle does nothing. Each run
 * captures its own cancellation source, and the finishing run clears the flag only if that source
 * is still the current one. The events fire on a background thread, not on the caller's thread.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Monetization.Services.KeyAutoActivation
{
    public class AutoActivationService : IAutoActivationService
    {
        private readonly ILicenseKeyReceiver _licenseKeyReceiver;
        /// <summary>
        /// Guarded by _lock. The lock is re-entrant, so the IsRunning accessors can take it again
        /// inside already locked blocks without deadlocking.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Replaced on each start. The running task compares it by reference to tell whether it
        /// still owns the current run.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private Task _backgroundTask;
        private readonly object _lock = new object();

        public AutoActivationService(ILicenseKeyReceiver licenseKeyReceiver)
        {
            _licenseKeyReceiver = licenseKeyReceiver;
        }

        public bool IsRunning
        {
            get
            {
                lock (_lock)
                {
                    return _isRunning;
                }
            }
            private set
            {
                lock (_lock)
                {
                    _isRunning = value;
                }
            }
        }

        public string Key { get; private set; }

        public event Action<string> KeyReceived;
        public event Action KeyReceiveFailed;

        public void StartTryingToReceiveKey(Guid paymentSessionId)
        {
            CancellationTokenSource cancellationTokenSource;
            lock (_lock)
            {
                // A start while a run is active is ignored, and so is the session id passed with
                // it.
                if (IsRunning)
                {
                    return;
                }
                IsRunning = true;
                // The task uses this local copy, so it cancels and compares against its own source
                // even after a later start replaces the field.
                cancellationTokenSource = _cancellationTokenSource = new CancellationTokenSource();
            }

            _backgroundTask = Task.Factory.StartNew(async () =>
            {
                try
                {
                    // Key is stored before either event fires, so handlers can read it. The
                    // session id is sent in the default hyphenated Guid form.
                    Key = await _licenseKeyReceiver.WaitForLicenseKeyAsync(paymentSessionId.ToString(), cancellationTokenSource.Token);

                    // A null result and an empty result both count as a failure.
                    if (!string.IsNullOrEmpty(Key))
                    {
                        // If a KeyReceived handler throws, the general catch below handles it and
                        // KeyReceiveFailed is raised as well.
                        OnKeyReceived(Key);
                    }
                    else
                    {
                        OnKeyReceiveFailed();
                    }
                }
                catch (OperationCanceledException)
                {
                    OnKeyReceiveFailed();
                }
                catch (Exception)
                {
                    OnKeyReceiveFailed();
                }

                // Stop may have already cleared the flag, and a later Start may own it now. The check
                // keeps the state change to one place.
                lock (_lock)
                {
                    if (!IsRunning || _cancellationTokenSource != cancellationTokenSource)
                    {
                        return;
                    }
                    IsRunning = false;
                }
            }, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        public void StopTryingToReceiveKey()
        {
            CancellationTokenSource cancellationTokenSource;
            lock (_lock)
            {
                if (!IsRunning)
                {
                    return;
                }
                // The flag is cleared before cancelling, so the finishing task sees the run as
                // stopped and skips its own reset.
                IsRunning = false;
                cancellationTokenSource = _cancellationTokenSource;
            }

            try
            {
                // Waits at most three seconds and ignores whether the wait completed, so Stop does
                // not block longer than that.
                cancellationTokenSource.Cancel();
                var timeout = TimeSpan.FromSeconds(3);
                _backgroundTask.Wait(timeout);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sleeps on a pool thread, then stops whatever run is active at that moment. For example,
        /// with a 10 s delay, a run that ended at 2 s and a new run started at 5 s, the second run
        /// is cancelled. If nothing is running, the call does nothing.
        /// </summary>
        public void StopTryingToReceiveKeyAfter(TimeSpan time)
        {
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(time);
                this.StopTryingToReceiveKey();
            });
        }

        ~AutoActivationService()
        {
            // Only the most recent cancellation source is disposed here.
            _cancellationTokenSource?.Dispose();
        }

        private void OnKeyReceived(string key)
        {
            KeyReceived?.Invoke(key);
        }

        private void OnKeyReceiveFailed()
        {
            KeyReceiveFailed?.Invoke();
        }
    }
}
