/*
 * Forwards each IDomainHost callback to a wrapped host object and adds a retry loop around the
 * call. Each forwarding method takes the shared Domain.CallbackGuard lock and calls the member of
 * the same name on the wrapped host, passing its arguments unchanged. It repeats the call when it
 * throws a COMException, up to RetryCount attempts, or ExceptionRetryCount for the three exception
 * callbacks; most methods also write debug entries around the call and pause SleepTimeout between
 * attempts. After the lock is released, a method writes one error entry if any attempt failed, and
 * rethrows the last COMException only if no attempt succeeded. Other exception types are not
 * caught and leave the method at once.
 */
using System;
using System.Threading;

namespace Elnerex.Denali.Client
{
    /// <summary>
    /// Implements the same interface as the host it wraps, so this proxy can be used wherever a
    /// host is expected and the retry and logging come along with it. RetryCount,
    /// ExceptionRetryCount and SleepTimeout are not declared here; they come through the HostProxy
    /// base, so changing them there changes every method below.
    /// </summary>
    class DomainHostProxy : HostProxy, IDomainHost
    {
        /// <summary>
        /// Receives every forwarded call. The shown code assigns it only in the constructor, so all
        /// calls made on one proxy reach the same host object.
        /// </summary>
        private IDomainHost _host;

        /// <summary>
        /// Stores the host as given, with no null check. A null host still builds a proxy, but the
        /// first forwarded call then fails with a NullReferenceException, which the retry loops do
        /// not catch because they catch only COMException.
        /// </summary>
        public DomainHostProxy(IDomainHost host)
        {
            _host = host;
        }

        #region IDomainHost Members

        /// <summary>
        /// Forwards OnWhoAmI with the same state and user. The steps traced here apply to most
        /// methods below: attempts run inside the lock until one returns normally or the retry
        /// limit is used up, and the error log and rethrow happen only after the lock is released.
        /// </summary>
        public void OnWhoAmI(object state, IUser user)
        {
            // Counts the attempts that ended in a COMException. The same number bounds the loop,
            // so with a positive RetryCount it finishes at RetryCount or below.
            int count = 0;
            // Becomes true only after the host call has returned. It both stops the loop early and
            // stops the final rethrow.
            bool success = false;
            // Holds the most recent COMException; each new failure overwrites the previous one, so
            // only the last failure's details can be rethrown.
            Exception exception = null;

            // Every forwarding method of this proxy locks this same object, so across threads only
            // one of them is inside its retry loop at a time. The lock is held through all retries
            // and sleeps, so a waiting thread is delayed for the whole sequence. Monitor locks are
            // reentrant, so a host that calls back into this proxy on the same thread does not
            // block itself.
            lock (Domain.CallbackGuard)
            {
                // Worked case with RetryCount 3: fail, fail, succeed leaves count 2 and success
                // true; three failures leave count 3 and success false. With RetryCount 0 or less
                // the body never runs, the host is never called, and the method returns without
                // logging or throwing.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        // The message is supplied by a delegate handed to the writer, not by a
                        // prebuilt string. Because this sits inside the try, it is written once
                        // per attempt, so three attempts produce three Before entries.
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                            , (LogEntryFormatterCallback)delegate
                            {
                                return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnWhoAmI", "COM", "Before OnWhoAmI"));
                            });

                        // The same argument objects go out on every attempt. A host call that did
                        // part of its work before throwing is run again from the start.
                        _host.OnWhoAmI(state, user);

                        // Reached only when the host call returned, so only the successful attempt
                        // gets an After entry.
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                            , (LogEntryFormatterCallback)delegate
                            {
                                return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnWhoAmI", "COM", "After OnWhoAmI"));
                            });


                        // Set after the After entry, so the loop ends as soon as this attempt
                        // completes.
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Only COMException is retried. Any other exception leaves the method
                        // straight away: the lock is released on the way out, no error entry is
                        // written, and any earlier COMException held in exception is lost.
                        count++;
                        // Keeps this failure so it can be rethrown if every later attempt fails
                        // too.
                        exception = ex;

                        // The pause happens while the lock is held, and also after the last failed
                        // attempt. Three failures therefore cost three full SleepTimeout waits
                        // before the exception is rethrown.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }


            // Runs whenever any attempt failed, even if a later one succeeded: failing once and
            // then succeeding gives count 1, one error entry and no exception. It runs outside the
            // lock, so this logging does not hold up other callbacks.
            if (count > 0)
            {
                // The entry carries only the fixed text below, not the COMException's message or
                // error code; the exception object itself reaches the caller only on total
                // failure.
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnWhoAmI(object state, IUser user) failed", "COM", "OnWhoAmI(object state, IUser user) failed"));
                    });

            }

            // True only when the loop ran out of attempts. The null check covers the case where
            // the loop never ran and there is nothing to rethrow.
            if (!success && exception != null)
            {
                // Rethrowing the stored object with throw starts a new stack trace at this line.
                // The message and error code on the exception are kept.
                throw exception;
            }

        }


        /// <summary>
        /// Forwards OnWhoIs with state and user unchanged, under the shared lock and the RetryCount
        /// limit.
        /// </summary>
        public void OnWhoIs(object state, IUser user)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Shares the lock with OnWhoAmI, so a who-am-I call and a who-is call arriving on two
            // threads run one after the other, never interleaved.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnWhoIs", "COM", "Before OnWhoIs"));
                          });

                        // A null user is passed through as null; this proxy adds no checks on
                        // arguments.
                        _host.OnWhoIs(state, user);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnWhoIs", "COM", "After OnWhoIs"));
                          });

                        success = true;

                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The failure is counted before the pause, so the loop test that follows
                        // the pause already sees it.
                        count++;
                        exception = ex;

                        // With RetryCount 2, two failures give two pauses, then the loop exits and
                        // the second exception is rethrown.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            if (count > 0)
            {
                // Written once per call to this method, not once per failed attempt, however many
                // retries there were.
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnWhoIs(object state, IUser user) failed", "COM", "OnWhoIs(object state, IUser user) failed"));
                    });

            }
            // When the first attempt succeeds, count stays 0 and exception stays null, so neither
            // the error entry nor this rethrow happens.
            if (!success && exception != null)
            {
                throw exception;
            }

        }


        /// <summary>
        /// Forwards OnListUsers with the same state and users list; the list object is handed on as
        /// is, not rebuilt.
        /// </summary>
        public void OnListUsers(object state, IUserList users)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // The host's OnListUsers can run up to RetryCount times for one incoming callback.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnListUsers", "COM", "Before OnListUsers"));
                          });

                        // If the host changes the list before throwing, the next attempt receives
                        // that same, already changed list.
                        _host.OnListUsers(state, users);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnListUsers", "COM", "After OnListUsers"));
                          });


                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // A failure on attempt n leaves count equal to n, which is the number of
                        // attempts made so far.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            if (count > 0)
            {
                // Describes this method only; the error entry does not say how many attempts
                // failed.
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnListUsers(object state, IUserList users) failed", "COM", "OnListUsers(object state, IUserList users) failed"));
                    });

            }
            // Reached with success false only after count has hit RetryCount, so the rethrown
            // exception is the one from the final attempt.
            if (!success && exception != null)
            {
                throw exception;
            }
        }


        /// <summary>
        /// Forwards OnServerTime; time is a DateTime value, so every retry receives the same value.
        /// </summary>
        public void OnServerTime(object state, DateTime time)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // The lock is taken before the first attempt and released only after the last, so the
            // host never sees two server-time calls overlap.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnServerTime", "COM", "Before OnServerTime"));
                          });

                        // Returning normally from this call is the only way success becomes true.
                        _host.OnServerTime(state, time);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnServerTime", "COM", "After OnServerTime"));
                          });


                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The increment and the assignment happen together, so count is above 0
                        // exactly when exception is set.
                        count++;
                        exception = ex;

                        // The wait repeats after every failure. Worst case: RetryCount host calls
                        // plus RetryCount waits, all while the lock is held.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Not reached when a non-COM exception escapes the loop, because that exception leaves
            // the method before this point.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnServerTime(object state, DateTime time) failed", "COM", "OnServerTime(object state, DateTime time) failed"));
                    });

            }
            if (!success && exception != null)
            {
                // The caller sees success only as the absence of an exception, since the method
                // returns void.
                throw exception;
            }

        }


        /// <summary>
        /// Forwards OnGetSystemInformation, passing the systemInformation object on unchanged.
        /// </summary>
        public void OnGetSystemInformation(object state, ISystemInformation systemInformation)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // The loop stops on the first normal return, so the host's handler runs to
                // completion at most once per incoming callback.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnGetSystemInformation", "COM", "Before OnGetSystemInformation"));
                          });

                        // Objects handed in by the caller are kept only for the length of this
                        // call; the proxy stores nothing from them.
                        _host.OnGetSystemInformation(state, systemInformation);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnGetSystemInformation", "COM", "After OnGetSystemInformation"));
                          });


                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // A later attempt starts only after this wait, so an immediate second
                        // failure takes no less than SleepTimeout.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // One success after two failures still logs here: count is 2, the message says failed,
            // and no exception follows.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnGetSystemInformation(object state, ISystemInformation systemInformation) failed", "COM", "OnGetSystemInformation(object state, ISystemInformation systemInformation) failed"));
                    });

            }

            // After a total failure this throws once, carrying the details of the last of the
            // RetryCount failures.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnIsChangePasswordRequired with state and the required flag; the flag is a
        /// value, so every retry sees the same value.
        /// </summary>
        public void OnIsChangePasswordRequired(object state, bool required)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // RetryCount bounds this loop, not ExceptionRetryCount, which only the exception
                // callbacks use.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnIsChangePasswordRequired", "COM", "Before OnIsChangePasswordRequired"));
                          });

                        // Any exception other than COMException thrown here leaves the lock and
                        // the method at once.
                        _host.OnIsChangePasswordRequired(state, required);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnIsChangePasswordRequired", "COM", "Before OnIsChangePasswordRequired"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Pausing inside the lock also holds off every other forwarded callback
                        // for the length of the wait.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Written after the lock has been released, so other callbacks may already be running
            // while it is logged.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnIsChangePasswordRequired(object state, bool required) failed", "COM", "OnIsChangePasswordRequired(object state, bool required) failed"));
                    });

            }

            // If RetryCount were 0, success stays false but exception stays null, so this block is
            // skipped and the call is dropped silently.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnChangePassword with only the state object.
        /// </summary>
        public void OnChangePassword(object state)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Serialized with every other callback in this proxy through the shared lock,
            // including the who-am-I and user-listing ones.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnChangePassword", "COM", "Before OnChangePassword"));
                          });

                        // A retry calls the host's OnChangePassword again from the start; nothing
                        // here remembers that the earlier attempt reached the host.
                        _host.OnChangePassword(state);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnChangePassword", "COM", "After OnChangePassword"));
                          });


                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Trace with RetryCount 3: after the third failure count is 3, the loop
                        // test fails, and control moves past the lock.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // The count test, rather than success, decides logging, so failures followed by a
            // success are still logged.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnChangePassword(object state) failed", "COM", "OnChangePassword(object state) failed"));
                    });

            }

            if (!success && exception != null)
            {
                // The rethrown object is the last COMException caught; failures before it are not
                // reported separately.
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnConfirmAndListOnlines with the online list and its list type. Unlike most
        /// methods here, a failed attempt is followed at once by the next one, with no SleepTimeout
        /// pause between them.
        /// </summary>
        public void OnConfirmAndListOnlines(object state, IOnlineList onlineList, OnlineUserListType onlineUserListType)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // With no pause in the catch, the lock is held only for the host calls themselves.
            lock (Domain.CallbackGuard)
            {
                // RetryCount failures happen back to back; with RetryCount 3, three failing calls
                // follow one another with no gap.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnConfirmAndListOnlines", "COM", "Before OnConfirmAndListOnlines"));
                          });

                        // onlineList and onlineUserListType are passed on unchanged on every
                        // attempt.
                        _host.OnConfirmAndListOnlines(state, onlineList, onlineUserListType);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnConfirmAndListOnlines", "COM", "After OnConfirmAndListOnlines"));
                          });


                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Counts the failure, then loops straight back to the loop test, since
                        // nothing here waits.
                        count++;
                        exception = ex;
                    }
                }
            }

            // Logs once when any attempt failed; the message text does not mention which attempt
            // or how many.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnConfirmAndListOnlines(object state, IOnlineUserList onlineUsers) failed", "COM", "OnConfirmAndListOnlines(object state, IOnlineUserList onlineUsers) failed"));
                    });

            }

            // A total failure rethrows the last COMException just as in the methods that pause.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnListOnlines with the same online list and list type. Like
        /// OnConfirmAndListOnlines, it retries immediately with no pause.
        /// </summary>
        public void OnListOnlines(object state, IOnlineList onlineList, OnlineUserListType onlineUserListType)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // The loop ends either on the first normal return or after RetryCount back-to-back
                // failures.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnListOnlines", "COM", "Before OnListOnlines"));
                          });

                        // The list object is the caller's own; the host receives it by reference
                        // on each attempt.
                        _host.OnListOnlines(state, onlineList, onlineUserListType);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnListOnlines", "COM", "After OnListOnlines"));
                          });


                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Only the last failure is kept in exception for a possible rethrow.
                        count++;
                        exception = ex;
                    }
                }
            }

            // Skipped entirely when the first attempt succeeds, because count is then still 0.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnListOnlines(object state, IOnlineUserList onlineUsers) failed", "COM", "OnListOnlines(object state, IOnlineUserList onlineUsers) failed"));
                    });

            }

            if (!success && exception != null)
            {
                // Thrown only after the lock has been released, so callers catching it do not hold
                // the guard.
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnSaveMap with state, channelHandle and contentXml unchanged.
        /// </summary>
        public void OnSaveMap(object state, int channelHandle, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Holding the shared lock means one save callback cannot overlap an open or load
            // callback forwarded through this proxy.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {


                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnSaveMap", "COM", "Before OnSaveMap"));
                          });

                        // The same contentXml string reference goes to every attempt, since
                        // strings are immutable.
                        _host.OnSaveMap(state, channelHandle, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnSaveMap", "COM", "After OnSaveMap"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Failures before a success still leave count above 0, which triggers the
                        // error entry below.
                        count++;
                        exception = ex;

                        // Two failures then success: two pauses, one completed save, and an error
                        // entry, but no exception.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logging happens even when the save finally went through, so an error entry alone
            // does not mean the save was lost.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnSaveMap(object state, int channelHandle, string contentXml) failed", "COM", "OnSaveMap(object state, int channelHandle, string contentXml) failed"));
                    });

            }

            // Rethrows only when every attempt failed, with the exception from the final attempt.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnImportMap with state and channelId.
        /// </summary>
        public void OnImportMap(object state, Guid channelId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // The Guid value channelId is copied into each attempt unchanged.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {


                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnImportMap", "COM", "Before OnImportMap"));
                          });


                        // A handler that performed part of an import before throwing is run again
                        // in full on the next attempt.
                        _host.OnImportMap(state, channelId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnImportMap", "COM", "After OnImportMap"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The increment comes before the pause so the loop bound is checked
                        // against the up-to-date count.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // The error entry here is the only trace of a retried import that ended in success.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnImportMap(object state, Guid channelId) failed", "COM", "OnImportMap(object state, Guid channelId) failed"));
                    });
            }

            // The exception null test matters only when RetryCount is 0 or less and the loop body
            // never ran.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnImportSecondary with state and channelId, under the same retry rules as
        /// OnImportMap.
        /// </summary>
        public void OnImportSecondary(object state, Guid channelId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Other threads wanting to forward any callback through this proxy wait here until
            // this import's retries and pauses finish.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnImportSecondary", "COM", "Before OnImportSecondary"));
                          });

                        // The host's own return is the signal for success; this proxy inspects no
                        // result.
                        _host.OnImportSecondary(state, channelId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnImportSecondary", "COM", "After OnImportSecondary"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Pausing before the next attempt spaces out repeated calls to the host by
                        // at least SleepTimeout.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            if (count > 0)
            {
                // Written once per call to this method, even when several attempts failed.
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnImportSecondary(object state, Guid channelId) failed", "COM", "OnImportSecondary(object state, Guid channelId) failed"));
                    });

            }

            // After RetryCount failures the caller receives the last COMException, not an
            // aggregate of all of them.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnNewWorkspace with state and channelId.
        /// </summary>
        public void OnNewWorkspace(object state, Guid channelId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // With RetryCount 1 there is no real retry: one failure ends the loop and the
                // exception is rethrown after one pause.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnNewWorkspace", "COM", "Before OnNewWorkspace"));
                          });

                        // The only call in the try that can end the loop by throwing a non-COM
                        // exception, apart from the two log calls.
                        _host.OnNewWorkspace(state, channelId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnNewWorkspace", "COM", "After OnNewWorkspace"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        // Overwrites any exception from an earlier attempt in this same call.
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Outside the lock, so the time spent logging does not add to the time other callbacks
            // wait.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnNewWorkspace(object state, Guid channelId) failed", "COM", "OnNewWorkspace(object state, Guid channelId) failed"));
                    });

            }
            // If this throws, the earlier error entry has already been written, so a total failure
            // always produces both the entry and the exception.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnOpenMap with state, channelHandle and contentXml.
        /// </summary>
        public void OnOpenMap(object state, int channelHandle, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Open callbacks for different handles still run one at a time here, because the lock
            // is one object for the whole proxy.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnOpenMap", "COM", "Before OnOpenMap"));
                          });

                        // channelHandle is an int value and is not checked against anything before
                        // being passed on.
                        _host.OnOpenMap(state, channelHandle, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnOpenMap", "COM", "After OnOpenMap"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Each caught COMException moves count one step closer to RetryCount.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // First attempt successful: count 0, no entry. Any failed attempt: exactly one entry.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnOpenMap(object state, int channelHandle, string contentXml) failed", "COM", "OnOpenMap(object state, int channelHandle, string contentXml) failed"));
                    });
            }

            // Both conditions are needed: success false alone would also hold when the loop never
            // ran.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnOpenMapVersion, adding versionId to the arguments that OnOpenMap passes.
        /// </summary>
        public void OnOpenMapVersion(object state, int channelHandle, string contentXml, Guid versionId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Ends on success or after RetryCount failures; nothing else breaks out except an
                // uncaught exception.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnOpenMapVersion", "COM", "Before OnOpenMapVersion"));
                          });

                        // All four arguments reach the host unchanged and in the same order on
                        // every attempt.
                        _host.OnOpenMapVersion(state, channelHandle, contentXml, versionId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnOpenMapVersion", "COM", "After OnOpenMapVersion"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // A failure on the last allowed attempt is still counted and stored before
                        // the loop test ends the loop.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logged whether or not the version eventually opened.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnOpenMapVersion(object state, int channelHandle, string contentXml, Guid versionId) failed", "COM", "OnOpenMapVersion(object state, int channelHandle, string contentXml, Guid versionId) failed"));
                    });
            }

            // The rethrow goes to whoever called this proxy, after the lock has been released.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnProgressiveLoadingStarted with state, channelHandle and contentXml.
        /// </summary>
        public void OnProgressiveLoadingStarted(object state, int channelHandle, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Because the lock is shared, a started callback and a later OnContinueRetrieve for
            // the same handle cannot overlap in the host.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnProgressiveLoadingStarted", "COM", "Before OnProgressiveLoadingStarted"));
                          });

                        // A retried start calls the host's start handler again, so the host may
                        // see the start event more than once.
                        _host.OnProgressiveLoadingStarted(state, channelHandle, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnProgressiveLoadingStarted", "COM", "After OnProgressiveLoadingStarted"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Waiting inside the lock also delays any OnContinueRetrieve queued behind
                        // this call on another thread.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Only the count, not the eventual outcome, decides whether this entry is written.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnProgressiveLoadingStarted(object state, int channelHandle, string contentXml) failed", "COM", "OnProgressiveLoadingStarted(object state, int channelHandle, string contentXml) failed"));
                    });
            }

            // When every attempt fails, the caller gets the last COMException and the start
            // callback has not completed in the host.
            if (!success && exception != null)
            {
                throw exception;
            }

        }

        /// <summary>
        /// Forwards OnVersionProgressiveLoadingStarted with the extra versionId, under the same
        /// rules as OnProgressiveLoadingStarted.
        /// </summary>
        public void OnVersionProgressiveLoadingStarted(object state, int channelHandle, string contentXml, Guid versionId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // RetryCount sets the maximum number of times the host's handler runs for this one
                // callback.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnVersionProgressiveLoadingStarted", "COM", "Before OnVersionProgressiveLoadingStarted"));
                          });

                        // Every argument, including versionId, is the caller's value, passed on
                        // unchanged.
                        _host.OnVersionProgressiveLoadingStarted(state, channelHandle, contentXml, versionId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnVersionProgressiveLoadingStarted", "COM", "After OnVersionProgressiveLoadingStarted"));
                          });
                          
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // This failure is recorded before the pause, so the loop test sees the
                        // current count once the pause ends.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // The entry is written after the lock is released and names this method only.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnVersionProgressiveLoadingStarted(object state, int channelHandle, string contentXml, Guid versionId) failed", "COM", "OnVersionProgressiveLoadingStarted(object state, int channelHandle, string contentXml, Guid versionId) failed"));
                    });
            }

            // A non-COM exception escaping the loop never reaches this test; only a COMException
            // can be rethrown here.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnContinueRetrieve with the fragment XML and the progress value.
        /// </summary>
        public void OnContinueRetrieve(object state, int channelHandle, string fragmentXml, float progress)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Fragments forwarded from several threads pass through this lock one at a time, in
            // the order the threads acquire it.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        // Written on every attempt, so a fragment retried twice leaves three
                        // Before entries and one After entry.
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                                 , (LogEntryFormatterCallback)delegate
                                 {
                                     return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnContinueRetrieve", "COM", "Before OnContinueRetrieve"));
                                 }
                             );

                        // A retried fragment is handed to the host again, so the host may receive
                        // the same fragment and progress value more than once.
                        _host.OnContinueRetrieve(state, channelHandle, fragmentXml, progress);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                                 , (LogEntryFormatterCallback)delegate
                                 {
                                     return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnContinueRetrieve", "COM", "After OnContinueRetrieve"));
                                 }
                             );


                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Each failed fragment delivery adds one SleepTimeout to the time the lock
                        // is held.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // One entry per fragment call that needed a retry, not per failed attempt.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnContinueRetrieve(object state, int channelHandle, string fragmentXml, float progress) failed", "COM", "OnContinueRetrieve(object state, int channelHandle, string fragmentXml, float progress) failed"));
                    });

            }
            // When every attempt fails, the fragment was not delivered and the caller gets the
            // last COMException.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnProgressiveLoadingFinished with state and channelHandle.
        /// </summary>
        public void OnProgressiveLoadingFinished(object state, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Stops as soon as the host's finished handler returns normally.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                                 , (LogEntryFormatterCallback)delegate
                                 {
                                     return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnProgressiveLoadingFinished", "COM", "Before OnProgressiveLoadingFinished"));
                                 }
                             );

                        // A failed finished notification is retried like every other callback, so
                        // the host's handler can run more than once.
                        _host.OnProgressiveLoadingFinished(state, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                                 , (LogEntryFormatterCallback)delegate
                                 {
                                     return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnProgressiveLoadingFinished", "COM", "After OnProgressiveLoadingFinished"));
                                 }
                             );

                        success = true;

                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Recording the count here is what later tells the method to write the
                        // error entry.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Success after failures still logs, so the log alone cannot tell a finished load from
            // a failed one.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnProgressiveLoadingFinished(object state, int channelHandle) failed", "COM", "OnProgressiveLoadingFinished(object state, int channelHandle) failed"));
                    });

            }
            // The rethrown exception is the last COMException seen, taken from exception.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnOpenProfile with state, channelHandle and contentXml.
        /// </summary>
        public void OnOpenProfile(object state, int channelHandle, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // The profile callback waits for, and blocks, every other forwarded callback through
            // the shared guard.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnOpenProfile", "COM", "Before OnOpenProfile"));
                          });

                        // The arguments go straight to the host; this proxy neither parses
                        // contentXml nor checks channelHandle.
                        _host.OnOpenProfile(state, channelHandle, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnOpenProfile", "COM", "After OnOpenProfile"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // No back-off growth: every wait has the same length, SleepTimeout.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Written only when count is positive, meaning at least one attempt threw a
            // COMException.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnOpenProfile(object state, int channelHandle, string contentXml) failed", "COM", "OnOpenProfile(object state, int channelHandle, string contentXml) failed"));
                    });
            }

            // After a total failure this runs with the lock already released.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnOpenWorkspace with state, channelHandle and contentXml.
        /// </summary>
        public void OnOpenWorkspace(object state, int channelHandle, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Worst case is RetryCount calls to the host's OnOpenWorkspace within one lock
                // hold.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnOpenWorkspace", "COM", "Before OnOpenWorkspace"));
                          });

                        // The Before entry just above has already been written for this attempt,
                        // whether or not this call throws.
                        _host.OnOpenWorkspace(state, channelHandle, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnOpenWorkspace", "COM", "After OnOpenWorkspace"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Only this exception type is counted; others never reach this catch.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // An entry here with no exception reaching the caller means a retry succeeded.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnOpenWorkspace(object state, int channelHandle, string contentXml) failed", "COM", "OnOpenWorkspace(object state, int channelHandle, string contentXml) failed"));
                    });
            }

            if (!success && exception != null)
            {
                // Rethrown after all attempts, so the caller receives it only after every pause
                // has passed.
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnOpenSecondary with state, channelHandle and contentXml.
        /// </summary>
        public void OnOpenSecondary(object state, int channelHandle, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Shares the guard with the map and workspace open callbacks, so none of them run in
            // the host together.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnOpenSecondary", "COM", "Before OnOpenSecondary"));
                          });

                        // A call repeated after failure may reach a host that already applied part
                        // of the first attempt.
                        _host.OnOpenSecondary(state, channelHandle, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnOpenSecondary", "COM", "After OnOpenSecondary"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // count grows by exactly one per caught COMException and by nothing else.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // The entry reports that a failure happened, even if the last attempt succeeded.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnOpenSecondary(object state, int channelHandle, string contentXml) failed", "COM", "OnOpenSecondary(object state, int channelHandle, string contentXml) failed"));
                    });
            }

            // Both a false success and a stored exception are required before anything is thrown.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnOpenSecondaryVersion, the versioned form of OnOpenSecondary with versionId
        /// added.
        /// </summary>
        public void OnOpenSecondaryVersion(object state, int channelHandle, string contentXml, Guid versionId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // RetryCount failures in a row end the loop with success still false.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnOpenSecondaryVersion", "COM", "Before OnOpenSecondaryVersion"));
                          });

                        // versionId is a Guid value and is copied unchanged into every attempt.
                        _host.OnOpenSecondaryVersion(state, channelHandle, contentXml, versionId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnOpenSecondaryVersion", "COM", "After OnOpenSecondaryVersion"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Each pause runs while the guard is held, so other forwarded callbacks
                        // wait as well.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Reached after the lock is released, once the loop has finished one way or the other.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnOpenSecondaryVersion(object state, int channelHandle, string contentXml, Guid versionId) failed", "COM", "OnOpenSecondaryVersion(object state, int channelHandle, string contentXml, Guid versionId) failed"));
                    });
            }

            // Throws the stored COMException only when none of the attempts returned normally.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnVirusScanInfoFound with channelId, channelType and the scan info string.
        /// </summary>
        public void OnVirusScanInfoFound(object state, Guid channelId, ChannelType channelType, string virusScanInfo)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // The scan info callback is serialized with the state machine callbacks below through
            // the same guard.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnVirusScanInfoFound", "COM", "Before OnVirusScanInfoFound"));
                          });

                        // All four arguments are handed over unchanged; the string is not
                        // inspected here.
                        _host.OnVirusScanInfoFound(state, channelId, channelType, virusScanInfo);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnVirusScanInfoFound", "COM", "After OnVirusScanInfoFound"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The most recent failure replaces any earlier one in exception.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // The entry gives only the method signature text, not the scan info or the exception
            // details.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnVirusScanInfoFound(object state, Guid channelId, ChannelType channelType, string virusScanInfo) failed", "COM", "OnVirusScanInfoFound(object state, Guid channelId, ChannelType channelType, string virusScanInfo) failed"));
                    });
            }

            // A rethrow means the host never completed this notification in any attempt.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnLiveMapVirusScanInfoFound with an int handle rather than a channel id and
        /// type.
        /// </summary>
        public void OnLiveMapVirusScanInfoFound(object state, int handle, string virusScanInfo)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Bounded by RetryCount like the other non-exception callbacks.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnLiveVirusScanInfoFound", "COM", "Before OnLiveVirusScanInfoFound"));
                          });

                        // handle and virusScanInfo reach the host exactly as received.
                        _host.OnLiveMapVirusScanInfoFound(state, handle, virusScanInfo);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnLiveVirusScanInfoFound", "COM", "After OnLiveVirusScanInfoFound"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // The wait comes after the failure has been counted and stored.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // One entry at most for this call, whatever the number of failed attempts.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnLiveVirusScanInfoFound(object state, ChannelHandle handle, string virusScanInfo) failed", "COM", "OnLiveVirusScanInfoFound(object state, ChannelHandle handle, string virusScanInfo) failed"));
                    });

            }

            // With RetryCount 3 and three failures, the third COMException is the one thrown here.
            if (!success && exception != null)
            {
                throw exception;
            }
        }


        /// <summary>
        /// Forwards OnGetMap with state, objectId and contentXml.
        /// </summary>
        public void OnGetMap(object state, Guid objectId, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Serializes this get callback with every other forwarded callback in the proxy.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnGetMap", "COM", "Before OnGetMap"));
                          });

                        // Note the argument order passed on: objectId before contentXml, matching
                        // the parameters.
                        _host.OnGetMap(state, objectId, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnGetMap", "COM", "After OnGetMap"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // A failure here ends this attempt; the After entry and the success flag
                        // are skipped.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logged if any attempt failed, so an entry may accompany a map that was in the end
            // delivered.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnGetMap(object state, Guid objectId, string contentXml) failed", "COM", "OnGetMap(object state, Guid objectId, string contentXml) failed"));
                    });

            }
            // No exception reaches the caller when at least one attempt succeeded.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnGetMapVersion; here versionId comes before contentXml, unlike
        /// OnOpenMapVersion.
        /// </summary>
        public void OnGetMapVersion(object state, Guid objectId, Guid versionId, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Loops at most RetryCount times, stopping at the first normal return.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnGetMapVersion", "COM", "Before OnGetMapVersion"));
                          });

                        // The four arguments are passed in the same order as they were received.
                        _host.OnGetMapVersion(state, objectId, versionId, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnGetMapVersion", "COM", "After OnGetMapVersion"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Total wait for n failures is n × SleepTimeout, counting the wait after
                        // the last failure.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Runs outside the lock and only when count is above 0.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnGetMapVersion(object state, Guid objectId, Guid versionId, string contentXml) failed", "COM", "OnGetMapVersion(object state, Guid objectId, Guid versionId, string contentXml) failed"));
                    });
            }

            // Reached with success false only after every allowed attempt has failed.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnGetWorkspace with state, objectId and contentXml.
        /// </summary>
        public void OnGetWorkspace(object state, Guid objectId, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Holding the guard for the whole loop keeps other callbacks out until this one is
            // finished or has given up.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnGetWorkspace", "COM", "Before OnGetWorkspace"));
                          });

                        // The host's handler may run more than once for a single incoming
                        // workspace callback.
                        _host.OnGetWorkspace(state, objectId, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnGetWorkspace", "COM", "After OnGetWorkspace"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The failure is counted first, so the loop bound is always tested against
                        // the current total.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // A single entry per method call, whatever the number of retries.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnGetWorkspace(object state, Guid objectId, string contentXml) failed", "COM", "OnGetWorkspace(object state, Guid objectId, string contentXml) failed"));
                    });
            }

            // The caller sees an exception only when every attempt failed.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnGetSecondary with state, objectId and contentXml.
        /// </summary>
        public void OnGetSecondary(object state, Guid objectId, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Each pass runs one host call; failing passes are separated by SleepTimeout.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnGetSecondary", "COM", "Before OnGetSecondary"));
                          });

                        // contentXml is passed by reference and never copied or changed by this
                        // proxy.
                        _host.OnGetSecondary(state, objectId, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnGetSecondary", "COM", "After OnGetSecondary"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // The wait is applied even when this was the final attempt before the loop
                        // ends.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // A count above 0 means the host threw at least once; the entry is written whether or
            // not the call later succeeded.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnGetSecondary(object state, Guid objectId, string contentXml) failed", "COM", "OnGetSecondary(object state, Guid objectId, string contentXml) failed"));
                    });
            }

            // Rethrows the stored exception object rather than a new one, so its type and message
            // are preserved.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnGetSecondaryVersion with objectId, versionId and contentXml, in that order.
        /// </summary>
        public void OnGetSecondaryVersion(object state, Guid objectId, Guid versionId, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // The shared guard also covers the versioned get callbacks, so they run one at a time
            // with the rest.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnGetSecondaryVersion", "COM", "Before OnGetSecondaryVersion"));
                          });

                        // Every attempt passes the same four values; nothing is recomputed between
                        // attempts.
                        _host.OnGetSecondaryVersion(state, objectId, versionId, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnGetSecondaryVersion", "COM", "After OnGetSecondaryVersion"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        // Keeps only this latest failure for a possible rethrow.
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Written after the loop, so at most once for the whole call.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnGetSecondaryVersion(object state, Guid objectId, Guid versionId, string contentXml) failed", "COM", "OnGetSecondaryVersion(object state, Guid objectId, Guid versionId, string contentXml) failed"));
                    });
            }

            // Skipped when success is true, even if earlier attempts failed.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnPolled with state and channelHandle.
        /// </summary>
        public void OnPolled(object state, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Poll notifications wait on the same guard as every other callback and can be held up
            // by another callback's retries.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnPolled", "COM", "Before OnPolled"));
                          });

                        // A poll retried after a COMException reaches the host again with the same
                        // handle.
                        _host.OnPolled(state, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnPolled", "COM", "After OnPolled"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Each failed poll delivery keeps the guard for one more SleepTimeout.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logs the poll failure once, whatever the number of attempts needed.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnPolled(object state, int channelHandle) failed", "COM", "OnPolled(object state, int channelHandle) failed"));
                    });

            }


            // The poll is reported as failed to the caller only after RetryCount failures.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnApplyTransactionDelta with state and channelHandle.
        /// </summary>
        public void OnApplyTransactionDelta(object state, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // At most RetryCount applications are attempted, and the loop stops as soon as one
                // returns.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnApplyTransactionDelta", "COM", "Before OnApplyTransactionDelta"));
                          });

                        // If the host applied part of a delta before throwing, the retry calls the
                        // same handler again for that handle.
                        _host.OnApplyTransactionDelta(state, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnApplyTransactionDelta", "COM", "After OnApplyTransactionDelta"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Counted per failure; with RetryCount 2 the second failure ends the loop.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // An entry here alongside no exception shows the delta was applied on a later attempt.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnApplyTransactionDelta(object state, int channelHandle) failed", "COM", "OnApplyTransactionDelta(object state, int channelHandle) failed"));
                    });

            }
            // When rethrown, the delta callback never completed in the host.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnEcho. Unlike the others it takes no state object and writes no debug entries
        /// around the host call, so a successful echo leaves nothing in the log.
        /// </summary>
        public void OnEcho(ChannelType channelType, int handleHandle, string contentXml, long transactionNumber)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Echo callbacks still take the shared guard, so they wait behind, and block, every
            // other forwarded callback.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        // channelType, the handle, contentXml and transactionNumber are passed to
                        // the host as received.
                        _host.OnEcho(channelType, handleHandle, contentXml, transactionNumber);

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Even without debug logging, failures still pause for SleepTimeout before
                        // the next attempt.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // The only log output of this method, written when at least one attempt failed.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnEcho(ChannelType channelType, int handleHandle, string contentXml, long transactionNumber) failed", "COM", "OnEcho(ChannelType channelType, int handleHandle, string contentXml, long transactionNumber) failed"));
                    });
            }

            // A total failure rethrows the last COMException, as in the logged methods.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnDeleted with state and objectId.
        /// </summary>
        public void OnDeleted(object state, Guid objectId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // The delete notification is serialized with the close-by-delete callbacks further
            // down through the same guard.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnDeleted", "COM", "Before OnDeleted"));
                          });

                        // A retry may deliver the same delete notification to the host more than
                        // once.
                        _host.OnDeleted(state, objectId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnDeleted", "COM", "After OnDeleted"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The count includes every failed attempt, the last one too.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Written even when a later attempt succeeded, so it does not mean the delete
            // notification was lost.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnDeleted(object state, Guid objectId) failed", "COM", "OnDeleted(object state, Guid objectId) failed"));
                    });

            }

            // Thrown only after the lock is released and every allowed attempt has failed.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnEndSearch with state, objectId and contentXml.
        /// </summary>
        public void OnEndSearch(object state, Guid objectId, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Search results wait for the guard like every other callback.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnEndSearch", "COM", "Before OnEndSearch"));
                          });

                        // The result XML is handed to the host unchanged on each attempt.
                        _host.OnEndSearch(state, objectId, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnEndSearch", "COM", "After OnEndSearch"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Waiting before each further attempt keeps the guard held and the caller
                        // blocked.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // A positive count always produces one entry here.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnEndSearch(object state, Guid objectId, string contentXml) failed", "COM", "OnEndSearch(object state, Guid objectId, string contentXml) failed"));
                    });

            }

            // The caller receives the last COMException only if no attempt succeeded.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnSearchWorkspaceCompleted with state and objectId.
        /// </summary>
        public void OnSearchWorkspaceCompleted(object state, Guid objectId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Stops at the first attempt that returns normally.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnSearchWorkspaceCompleted", "COM", "Before OnSearchWorkspaceCompleted"));
                          });

                        // objectId is a Guid value, copied unchanged into each attempt.
                        _host.OnSearchWorkspaceCompleted(state, objectId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnSearchWorkspaceCompleted", "COM", "After OnSearchWorkspaceCompleted"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The failure is recorded before the pause, as in the other methods.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logs once, with a fixed message, when any attempt failed.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnEndSearch(object state, Guid objectId, string contentXml) failed", "COM", "OnEndSearch(object state, Guid objectId, string contentXml) failed"));
                    });

            }

            // No rethrow when a later attempt succeeded, even though an error entry was written.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnReload with state, channelHandle and contentXml.
        /// </summary>
        public void OnReload(object state, int channelHandle, string contentXml)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Reloads are serialized with open and load callbacks through the same guard.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnReload", "COM", "Before OnReload"));
                          });

                        // A reload retried after failure sends the same content to the host again.
                        _host.OnReload(state, channelHandle, contentXml);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnReload", "COM", "After OnReload"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Every failed reload attempt adds one SleepTimeout to the total time
                        // under the lock.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Reached after the loop; count above 0 means at least one reload attempt threw.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnReload(object state, int channelHandle, string contentXml) failed", "COM", "OnReload(object state, int channelHandle, string contentXml) failed"));
                    });

            }

            // The reload is treated as failed by the caller only when this throws.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnRevert with state and objectId.
        /// </summary>
        public void OnRevert(object state, Guid objectId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Limited to RetryCount attempts, like the other non-exception callbacks.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnRevert", "COM", "Before OnRevert"));
                          });

                        // A retried revert notification reaches the host again with the same
                        // objectId.
                        _host.OnRevert(state, objectId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnRevert", "COM", "After OnRevert"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // A failure here is counted and stored, then the method waits before
                        // trying again.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // The entry gives no way to tell a revert retried successfully from one that failed
            // every time.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnRevert(object state, Guid objectId) failed", "COM", "OnRevert(object state, Guid objectId) failed"));
                    });

            }

            // Thrown only in the second of those two cases.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnCreateWorkspaceLinks with state and channelId.
        /// </summary>
        public void OnCreateWorkspaceLinks(object state, Guid channelId)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // The guard keeps link creation from overlapping any other forwarded callback.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnCreateWorkspaceLinks", "COM", "Before OnCreateWorkspaceLinks"));
                          });

                        // If part of the link work had been done before the throw, the retry runs
                        // the whole handler again.
                        _host.OnCreateWorkspaceLinks(state, channelId);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnCreateWorkspaceLinks", "COM", "After OnCreateWorkspaceLinks"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // The pause between attempts is always the same SleepTimeout; it does not
                        // grow.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // One entry per call when any attempt failed.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnCreateWorkspaceLinks(object state, Guid channelId) failed", "COM", "OnCreateWorkspaceLinks(object state, Guid channelId) failed"));
                    });

            }

            // A rethrow here follows RetryCount failed attempts and RetryCount pauses.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnCleanPrivateAndIsolated with only the state object.
        /// </summary>
        public void OnCleanPrivateAndIsolated(object state)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // The loop ends on the first successful call or when the failure count reaches
                // RetryCount.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnCleanPrivateAndIsolated", "COM", "Before OnCleanPrivateAndIsolated"));
                          });

                        // state is passed through without being read by this proxy.
                        _host.OnCleanPrivateAndIsolated(state);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnCleanPrivateAndIsolated", "COM", "After OnCleanPrivateAndIsolated"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Counting here is what eventually ends the loop when the host keeps
                        // failing.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logged after the lock is released, so other callbacks can proceed in the meantime.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnCleanPrivateAndIsolated(object state) failed", "COM", "OnCleanPrivateAndIsolated(object state) failed"));
                    });

            }

            // The null test on exception guards the case where the loop body never ran.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnCleanIsolated with only the state object.
        /// </summary>
        public void OnCleanIsolated(object state)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Serialized with OnCleanPrivateAndIsolated and every other callback through the
            // shared guard.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnCleanIsolated", "COM", "Before OnCleanIsolated"));
                          });

                        // A repeated clean call reaches the host's handler again from the start.
                        _host.OnCleanIsolated(state);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnCleanIsolated", "COM", "After OnCleanIsolated"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // The pause happens while the lock is held, as in most methods here.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logs the failure even when a retry succeeded.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnCleanIsolated(object state) failed", "COM", "OnCleanIsolated(object state) failed"));
                    });

            }

            // The stored COMException reaches the caller only after a total failure.
            if (!success && exception != null)
            {
                throw exception;
            }
        }






        #region State machine callbacks

        /// <summary>
        /// Forwards OnClosed with the channel type and handle; it takes no state object.
        /// </summary>
        public void OnClosed(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // The state machine callbacks share the guard with the data callbacks above, so a
            // close cannot overlap a load or save for any handle.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnClosed", "COM", "Before OnClosed"));
                          });

                        // A retried close reaches the host again for the same channel type and
                        // handle.
                        _host.OnClosed(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnClosed", "COM", "After OnClosed"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // This failure is counted toward RetryCount, the same limit used by the
                        // data callbacks.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Written once when any close attempt failed.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnClosed(ChannelType channelType, int channelHandle) failed", "COM", "OnClosed(ChannelType channelType, int channelHandle) failed"));
                    });

            }

            // After RetryCount failures the close is reported to the caller as a COMException.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnActivated with the channel type and handle.
        /// </summary>
        public void OnActivated(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Stops at the first activation call that returns normally.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnActivated", "COM", "Before OnActivated"));
                          });

                        // Both arguments are values and are passed on unchanged every time.
                        _host.OnActivated(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnActivated", "COM", "After OnActivated"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // A failed activation keeps the guard for SleepTimeout before it tries
                        // again.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // The entry does not say whether the activation finally succeeded.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnActivated(ChannelType channelType, int channelHandle) failed", "COM", "OnActivated(ChannelType channelType, int channelHandle) failed"));
                    });

            }

            // Reaching the caller as an exception means no activation attempt returned normally.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnTrying with the channel type and handle.
        /// </summary>
        public void OnTrying(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Waits on the shared guard, so it can be delayed by another callback's retries and
            // pauses.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnTrying", "COM", "Before OnTrying"));
                          });

                        // A retry calls the host's OnTrying again for the same handle.
                        _host.OnTrying(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnTrying", "COM", "After OnTrying"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Counting before the pause keeps the loop test current after the wait.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Written once when any attempt failed, outside the lock.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnTrying(ChannelType channelType, int channelHandle) failed", "COM", "OnTrying(ChannelType channelType, int channelHandle) failed"));
                    });

            }

            // Thrown only when all attempts failed.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnDeactivated with the channel type and handle.
        /// </summary>
        public void OnDeactivated(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Ends after the first normal return or after RetryCount failures.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnDeactivated", "COM", "Before OnDeactivated"));
                          });

                        // The channel type and handle go to the host exactly as received.
                        _host.OnDeactivated(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnDeactivated", "COM", "After OnDeactivated"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Each failure adds one SleepTimeout to the time other callbacks must
                        // wait.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logs once per call that saw any failure.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnDeactivated(ChannelType channelType, int channelHandle) failed", "COM", "OnDeactivated(ChannelType channelType, int channelHandle) failed"));
                    });

            }
            // The last COMException is rethrown only when no attempt succeeded.
            if (!success && exception != null)
            {
                throw exception;
            }
        }


        /// <summary>
        /// Forwards OnDeactivatedByClose with the channel type and handle.
        /// </summary>
        public void OnDeactivatedByClose(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Serialized with OnClosed and the other state changes through the same guard.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnDeactivatedByClose", "COM", "Before OnDeactivatedByClose"));
                          });

                        // A retried notification reaches the host again with the same arguments.
                        _host.OnDeactivatedByClose(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnDeactivatedByClose", "COM", "After OnDeactivatedByClose"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The failure count decides both the loop exit and the later error entry.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // An entry here may accompany a deactivation that did get through on a retry.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnDeactivatedByClose(ChannelType channelType, int channelHandle) failed", "COM", "OnDeactivatedByClose(ChannelType channelType, int channelHandle) failed"));
                    });

            }

            // A total failure surfaces as the last COMException, thrown after the lock is
            // released.
            if (!success && exception != null)
            {
                throw exception;
            }
        }



        /// <summary>
        /// Forwards OnDeactivatedByCloseByDelete with the channel type and handle.
        /// </summary>
        public void OnDeactivatedByCloseByDelete(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // At most RetryCount attempts, each separated by SleepTimeout when it fails.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnDeactivatedByCloseByDelete", "COM", "Before OnDeactivatedByCloseByDelete"));
                          });

                        // The host receives both values unchanged on every attempt.
                        _host.OnDeactivatedByCloseByDelete(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnDeactivatedByCloseByDelete", "COM", "After OnDeactivatedByCloseByDelete"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // The final failed attempt is also followed by a pause before the loop
                        // ends.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Written once, and only if count is above 0.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnDeactivatedByCloseByDelete(ChannelType channelType, int channelHandle) failed", "COM", "OnDeactivatedByCloseByDelete(ChannelType channelType, int channelHandle) failed"));
                    });

            }

            // Rethrows only when success is still false and a failure was recorded.
            if (!success && exception != null)
            {
                throw exception;
            }
        }


        /// <summary>
        /// Forwards OnClosedByDelete with the channel type and handle.
        /// </summary>
        public void OnClosedByDelete(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            // Takes the same guard as OnDeleted, so the delete notification and this close run one
            // after the other.
            lock (Domain.CallbackGuard)
            {
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnClosedByDelete", "COM", "Before OnClosedByDelete"));
                          });

                        // A retry repeats the close-by-delete call on the host with the same
                        // handle.
                        _host.OnClosedByDelete(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnClosedByDelete", "COM", "After OnClosedByDelete"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Counted toward RetryCount; reaching it ends the loop.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Reports the failure once, even if a later attempt succeeded.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnClosedByDelete(ChannelType channelType, int channelHandle) failed", "COM", "OnClosedByDelete(ChannelType channelType, int channelHandle) failed"));
                    });

            }

            // The caller sees the exception only after every attempt failed.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnFailed with the channel type and handle.
        /// </summary>
        public void OnFailed(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // A failed-state notification that itself fails is retried like any other
                // callback.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnFailed", "COM", "Before OnFailed"));
                          });

                        // Passed to the host unchanged; the proxy keeps no channel state of its
                        // own.
                        _host.OnFailed(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnFailed", "COM", "After OnFailed"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Pausing holds the guard, so other state changes wait behind this one.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // One entry per call with any failed attempt.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnFailed(ChannelType channelType, int channelHandle) failed", "COM", "OnFailed(ChannelType channelType, int channelHandle) failed"));
                    });

            }
            // Thrown when all RetryCount attempts threw COMException.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnRevertHappened with the channel type and handle.
        /// </summary>
        public void OnRevertHappened(ChannelType channelType, int channelHandle)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Stops at the first normal return from the host.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnRevertHappened", "COM", "Before OnRevertHappened"));
                          });

                        // A retry may deliver the revert event to the host more than once.
                        _host.OnRevertHappened(channelType, channelHandle);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnRevertHappened", "COM", "After OnRevertHappened"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Counted, stored and followed by the usual SleepTimeout pause.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logged outside the lock after the loop has finished.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnRevertHappened(ChannelType channelType, int channelHandle) failed", "COM", "OnRevertHappened(ChannelType channelType, int channelHandle) failed"));
                    });

            }
            // The last stored COMException is thrown only when no attempt succeeded.
            if (!success && exception != null)
            {
                throw exception;
            }
 
        }

        /// <summary>
        /// Forwards OnUpdateTransactionNumber with the handle and a long transaction number, with
        /// no state object.
        /// </summary>
        public void OnUpdateTransactionNumber(int channelHandle, long transactionNumber)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Bounded by RetryCount; each failing pass adds one SleepTimeout.
                while ((count < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnUpdateTransactionNumber", "COM", "Before OnUpdateTransactionNumber"));
                          });

                        // The same transaction number is sent on each attempt, so the host may
                        // receive one update more than once.
                        _host.OnUpdateTransactionNumber(channelHandle, transactionNumber);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnUpdateTransactionNumber", "COM", "After OnUpdateTransactionNumber"));
                          });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // The wait keeps the guard held, delaying any other update queued behind
                        // it.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Written once when any update attempt failed.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnUpdateTransactionNumber(int channelHandle, long transactionNumber) failed", "COM", "OnUpdateTransactionNumber(int channelHandle, long transactionNumber) failed"));
                    });

            }
            // After a total failure the update never completed in the host, and the caller gets
            // the last COMException.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        #endregion

        #region Test Harness

        /// <summary>
        /// Forwards OnReplay. The parameter count is the value passed to the host, so the attempt
        /// counter here is tries instead.
        /// </summary>
        public void OnReplay(object state, int count)
        {
            // Counts failed attempts, as count does in the other methods; the parameter named
            // count is not touched.
            int tries = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Uses RetryCount as its limit, like the other non-exception callbacks.
                while ((tries < RetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnReplay", "COM", "Before OnReplay"));
                          });

                        // Forwards the caller's count unchanged; it has no effect on how many
                        // times this loop runs.
                        _host.OnReplay(state, count);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnReplay", "COM", "After OnReplay"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Increments the attempt counter, never the replay count parameter.
                        tries++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Checks tries, so the error entry depends on failed attempts, not on the replay
            // count.
            if (tries > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnReplay(object state, int count) failed", "COM", "OnReplay(object state, int count) failed"));
                    });

            }

            // Rethrows the last COMException when every attempt failed, as elsewhere.
            if (!success && exception != null)
            {
                throw exception;
            }
        }
        #endregion

        #region Exception handling

        /// <summary>
        /// Forwards OnWebException with the causality id, web exception status, HTTP status code,
        /// message and stack trace.
        /// </summary>
        public void OnWebException(object state, Guid casuality, MjWebExceptionStatus webExceptionStatus,
          MjHttpStatusCode statusCode, string message, string stackTrace)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Bounded by ExceptionRetryCount instead of RetryCount; this limit is shared only
                // with OnApplicationException and OnFatalException. If it is 1, one failure ends
                // the loop and is rethrown.
                while ((count < ExceptionRetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnWebException", "COM", "Before OnWebException"));
                          });

                        // All six arguments are passed to the host unchanged and in the order
                        // received.
                        _host.OnWebException(state, casuality, webExceptionStatus, statusCode, message, stackTrace);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                          , (LogEntryFormatterCallback)delegate
                          {
                              return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnWebException", "COM", "After OnWebException"));
                          });
                          
                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // Counted against ExceptionRetryCount, not RetryCount.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // A failure while reporting the web error is itself logged here once.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnWebException(object state, Guid casuality, MjWebExceptionStatus webExceptionStatus, MjHttpStatusCode statusCode, string message, string stackTrace) failed", "COM", "OnWebException(object state, Guid casuality, MjWebExceptionStatus webExceptionStatus, MjHttpStatusCode statusCode, string message, string stackTrace) failed"));
                    });
            }

            // When every attempt fails, the caller receives a COMException in place of the web
            // error report.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Forwards OnApplicationException with the casualty id, exception type, message and stack
        /// trace.
        /// </summary>
        public void OnApplicationException(object state, Guid casualty, ChannelBase.ApplicationExceptionType exceptionType,
            string message, string stackTrace)
        {
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Shares the ExceptionRetryCount limit with the other two exception callbacks, but
                // pauses for the same SleepTimeout as all other methods.
                while ((count < ExceptionRetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                         , (LogEntryFormatterCallback)delegate
                         {
                             return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnApplicationException", "COM", "Before OnApplicationException"));
                         });

                        // The message and stackTrace strings are forwarded as text; this proxy
                        // does not parse them.
                        _host.OnApplicationException(state, casualty, exceptionType, message, stackTrace);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                         , (LogEntryFormatterCallback)delegate
                         {
                             return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnApplicationException", "COM", "After OnApplicationException"));
                         });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        count++;
                        exception = ex;

                        // Even exception reports hold the shared guard through this pause.
                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logged once if any report attempt failed.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnApplicationException(object state, Guid casualty, ApplicationExceptionType exceptionType, string message, string stackTrace) failed", "COM", "OnApplicationException(object state, Guid casualty, ApplicationExceptionType exceptionType, string message, string stackTrace) failed"));
                    });
            }
            // Rethrows only when the report could not be delivered in any attempt.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Raises an error in the Domain
        /// </summary>
        /// <param name="casuality">The guid of the map, secondary, or workspace</param>
        /// <param name="message">The message from the exception</param>
        public void OnFatalException(object state, Guid casuality, string message, string stackTrace, FatalExceptionType exceptionType)
        {
            // Tracks failed attempts at delivering the fatal report, limited by
            // ExceptionRetryCount.
            int count = 0;
            bool success = false;
            Exception exception = null;

            lock (Domain.CallbackGuard)
            {
                // Ends at the first successful delivery or after ExceptionRetryCount failures;
                // with ExceptionRetryCount 0 or less nothing is sent and nothing is thrown.
                while ((count < ExceptionRetryCount) && (!success))
                {
                    try
                    {
                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                         , (LogEntryFormatterCallback)delegate
                         {
                             return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "Before OnFatalException", "COM", "Before OnFatalException"));
                         });

                        // Forwards casuality, message, stackTrace and exceptionType, after state,
                        // in the same order as they were received.
                        _host.OnFatalException(state, casuality, message, stackTrace, exceptionType);

                        DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM"
                         , (LogEntryFormatterCallback)delegate
                         {
                             return (LogFormatter.LogWithDescription(LogLevel.LogDebug, "After OnFatalException", "COM", "After OnFatalException"));
                         });

                        success = true;
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        // The failure is stored and counted before the pause, as in every other
                        // method here.
                        count++;
                        exception = ex;

                        Thread.Sleep(SleepTimeout);
                    }
                }
            }

            // Logged after the lock is released, once per call that saw any failure.
            if (count > 0)
            {
                DenaliApplication.LogWriter.Log(LogLevel.LogError, "COM",
                    (LogEntryFormatterCallback)delegate
                    {
                        return (LogFormatter.LogWithDescription(LogLevel.LogError, "OnFatalException(object state, Guid casuality, string message, string stackTrace, FatalExceptionType exceptionType) failed", "COM", "OnFatalException(object state, Guid casuality, string message, string stackTrace, FatalExceptionType exceptionType) failed"));
                    });
            }
            // A total failure replaces the fatal report, as far as the caller can see, with the
            // last COMException.
            if (!success && exception != null)
            {
                throw exception;
            }
        }

        #endregion Exception handling

        #endregion

        /// <summary>
        /// Returns the wrapped host itself, so calls made through it skip the guard, the retries
        /// and the logging that this proxy adds.
        /// </summary>
        public IDomainHost Host
        {
            // Returns the same object the constructor stored, null included.
            get { return _host; }
        }
    }
}
