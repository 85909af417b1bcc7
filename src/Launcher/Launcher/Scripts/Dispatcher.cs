/*
 * A component that queues actions from any thread and runs them inside Unity's Update, so code off
 * the main thread can hand work to the main thread. Every enqueue method takes the same lock on
 * the queue and appends one action. Update takes that lock and runs queued actions in first-in,
 * first-out order until the queue is empty. Actions only run while the component is enabled on an
 * active GameObject, because Unity only calls Update then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Launcher.Launcher.Scripts
{
    public sealed class Dispatcher : MonoBehaviour
    {
        /// <summary>
        /// The queue also serves as the lock object, and every read or write of it happens inside
        /// lock (pendingActions).
        /// </summary>
        private readonly Queue<Action> pendingActions = new Queue<Action>();

        /// <summary>
        /// Does not run the action immediately; it only queues it, so the action runs on the next
        /// Update.
        /// </summary>
        public void Invoke(Action action)
        {
            Enqueue(action);
        }

        /// <summary>
        /// Queue accepts a null action here, but Update would then throw a NullReferenceException
        /// when it dequeues and invokes it.
        /// </summary>
        public void Enqueue(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        /// <summary>
        /// Has the same body as Enqueue, so actions from Enqueue and from each numbered variant
        /// share one queue and one order.
        /// </summary>
        public void Enqueue2(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue3(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue4(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue5(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue6(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue7(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue8(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue9(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue10(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue11(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue12(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        /// <summary>
        /// Holds the lock for the whole drain, so another thread calling an enqueue method blocks
        /// until every queued action has finished running.
        /// </summary>
        private void Update()
        {
            lock (pendingActions)
            {
                // Count is checked again after each action, and the lock is reentrant for the main
                // thread, so an action that enqueues another one gets that one run in the same
                // frame.
                while (pendingActions.Count > 0)
                {
                    // If an action throws, the lock is released and later actions stay queued
                    // until the next Update.
                    pendingActions.Dequeue().Invoke();
                }
            }
        }

        /// <summary>
        /// Same body as Enqueue; it uses the shared lock and queue.
        /// </summary>
        public void Enqueue13(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue14(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue15(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue16(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue17(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue18(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue19(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue20(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue21(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        public void Enqueue22(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }

        /// <summary>
        /// Like every variant above it, this only appends the action and never runs it directly.
        /// </summary>
        public void Enqueue23(Action action)
        {
            lock (pendingActions)
            {
                pendingActions.Enqueue(action);
            }
        }
    }
}
