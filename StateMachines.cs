/*
 * Three sealed nested classes with the same shape: each stores the integer passed to its
 * constructor in its state field and records the managed ID of the thread that ran the
 * constructor. Beyond those two constructor steps, the fields have no logic here that reads or
 * changes them.
 */
using System.Diagnostics;
using System.Threading;

internal static class StateMachines
{
    internal sealed class StateMachineOne : StateBase<int>, IStateMachine, IStepper<int>, IResultSource, IResettable
    {
        private int state;

        private int current;

        private int initialThreadId;

        private int index;

        /// <summary>
        /// Unlike the other fields it is public, so code outside the class can read and write it
        /// directly.
        /// </summary>
        public int Value;

        private int count;

        private int step;

        /// <summary>
        /// Typed as the same IStepper&lt;int&gt; interface the class implements, so it can hold
        /// another of these classes.
        /// </summary>
        private IStepper<int> inner;

        private int limit;

        [DebuggerHidden]
        public StateMachineOne(int state)
        {
            this.state = state;
            // Fixed at construction, so it identifies the creating thread even if the instance is
            // used on other threads later.
            initialThreadId = Thread.CurrentThread.ManagedThreadId;
        }
    }

    internal sealed class StateMachineTwo : StateBase<int>, IStateMachine, IStepper<int>, IResultSource, IResettable
    {
        private int state;

        private int current;

        private int initialThreadId;

        private int index;

        /// <summary>
        /// Public like StateMachineOne.Value.
        /// </summary>
        public int Total;

        private int count;

        private IStepper<int> inner;

        [DebuggerHidden]
        public StateMachineTwo(int state)
        {
            this.state = state;
            initialThreadId = Thread.CurrentThread.ManagedThreadId;
        }
    }

    internal sealed class StateMachineThree : StateBase<int>, IStateMachine, IStepper<int>, IResultSource, IResettable
    {
        private int state;

        private int current;

        private int initialThreadId;

        private int index;

        [DebuggerHidden]
        public StateMachineThree(int state)
        {
            this.state = state;
            initialThreadId = Thread.CurrentThread.ManagedThreadId;
        }
    }
}
