/*
 * Records an event notification as a handler, a sender and, for the form with two type parameters,
 * a prepared EventArgs, so it can be fired later by calling Raise. Raise first asks the subclass's
 * Suppress method and skips the handler when it returns true. The cell, related-row and row
 * variants suppress once the owning row is no longer Valid. The row collection variant suppresses
 * only when it belongs to a row that is not Valid, and the validator result variant never
 * suppresses.
 */
using System;
using System.Runtime.CompilerServices;
using MelbeBex.BusinessModel.UndoRedo;

namespace MelbeBex.BusinessModel.Internal
{
    internal abstract class ExternalEvent
    {

        internal abstract void Raise();

        internal abstract bool Suppress();

    }


    internal abstract class ExternalEvent<TSender> : ExternalEvent
    {

        /// <summary>
        /// The handler delegate is captured at construction, so subscribers added to or removed
        /// from the source event afterwards don't affect this notification.
        /// </summary>
        private readonly EventHandler handlerField;

        protected readonly TSender Sender;
        

        internal ExternalEvent(EventHandler handler, TSender sender)
        {
            handlerField = handler;
            Sender = sender;
        }


        /// <summary>
        /// Invokes the handler with EventArgs.Empty. The check runs when the event is raised, not
        /// at construction, so a row that left the Valid state in between silences the event.
        /// </summary>
        internal override void Raise()
        {

            if (Suppress())
                return;

            handlerField(Sender, EventArgs.Empty);

        }

    }


    internal sealed class ExternalCellEventBase : ExternalEvent<BcfCell>
    {

        public ExternalCellEventBase(EventHandler handler, BcfCell sender) 
            : base(handler, sender)
        {
        }
        internal override bool Suppress()
        {
            return Sender.Row.RowState != BcfRowState.Valid;
        }
    }

    internal abstract class ExternalEvent<TSender, TEventArgs> : ExternalEvent
        where TEventArgs : EventArgs
    {

        /// <summary>
        /// The same args instance is passed on each call to Raise.
        /// </summary>
        private readonly TEventArgs eventArgsField;

        private readonly EventHandler<TEventArgs> handlerField;

        protected readonly TSender Sender;


        internal ExternalEvent(EventHandler<TEventArgs> handler, TSender sender, TEventArgs eventArgs)
        {
            handlerField = handler;
            Sender = sender;
            eventArgsField = eventArgs;
        }


        internal override void Raise()
        {

            if (Suppress())
                return;

            handlerField(Sender, eventArgsField);

        }

    }


    internal sealed class ExternalRelatedRowEventBase : ExternalEvent<BcfRelatedRowCell>
    {

        public ExternalRelatedRowEventBase(EventHandler handler, BcfRelatedRowCell sender) 
            : base(handler, sender)
        {
        }
        internal override bool Suppress()
        {
            return Sender.Row.RowState != BcfRowState.Valid;
        }
    }
    internal sealed class ExternalRowCollectionEventBase : ExternalEvent<BcfRowCollection, BcfRowCollectionChangedEventArgs>
    {
        public ExternalRowCollectionEventBase(EventHandler<BcfRowCollectionChangedEventArgs> handler, BcfRowCollection sender, BcfRowCollectionChangedEventArgs eventArgs) 
            : base(handler, sender, eventArgs)
        {
        }
        internal override bool Suppress()
        {
            // A collection with no owning row is never suppressed, and the null check keeps the
            // state test from running on it.
            return Sender.PropertyOfRow != null && Sender.PropertyOfRow.RowState != BcfRowState.Valid;
        }
    }
    internal sealed class ExternalRowEventBase : ExternalEvent<BcfRow, BcfCellChangedEventArgs>
    {
        public ExternalRowEventBase(EventHandler<BcfCellChangedEventArgs> handler, BcfRow sender, BcfCellChangedEventArgs eventArgs) 
            : base(handler, sender, eventArgs)
        {
        }
        internal override bool Suppress()
        {
            return Sender.RowState != BcfRowState.Valid;
        }
    }
    internal sealed class ExternalValidatorResultCollectionEventBase : ExternalEvent<BcfValidatorResultCollection, BcfValidatorResultCollectionChangedEventArgs>
    {

        public ExternalValidatorResultCollectionEventBase(
            EventHandler<BcfValidatorResultCollectionChangedEventArgs> handler, 
            BcfValidatorResultCollection sender, 
            BcfValidatorResultCollectionChangedEventArgs eventArgs) 
            
            : base(handler, sender, eventArgs)

        {
        }
        internal override bool Suppress()
        {
            // Validator result changes are raised whatever the state of any row.
            return false;
        }

    }
}
