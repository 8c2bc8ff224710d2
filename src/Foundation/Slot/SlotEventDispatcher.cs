/*
 * Routes slot events from publishers to subscribers through one lazily created shared instance
 * that holds two tables, one of handler delegates and one of vetoer delegates, each indexed by the
 * integer value of SlotEventTypes. Subscribing combines a delegate into the multicast entry for
 * its type, and unsubscribing removes it. Broadcast runs the handlers directly, while
 * VetoableBroadcast first polls the vetoers and runs the handlers only when the votes come out
 * ALLOWED. DeInit drops the instance, so the next GetInstance call builds and fills new tables.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventDispatcher
    {
        protected bool bInitted = false;

        public delegate void EventHandler(SlotEvent e);

        public delegate VetoVote EventVetoer(SlotEvent e);

        protected static SlotEventDispatcher m_Instance = null;

        /// <summary>
        /// Holds one multicast delegate per event type at index (int)SlotEventTypes, and a null
        /// entry means that type has no subscribers; m_EventVetoers is laid out the same way.
        /// </summary>
        protected PhantomArrayList<EventHandler> m_EventHandlers = new PhantomArrayList<EventHandler>();
        protected PhantomArrayList<EventVetoer> m_EventVetoers = new PhantomArrayList<EventVetoer>();

        public static SlotEventDispatcher GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new SlotEventDispatcher();
                m_Instance.Init();
            }

            return m_Instance;
        }

        /// <summary>
        /// The three GetInstance calls return the same object, so its tables are emptied before the
        /// static reference is dropped.
        /// </summary>
        public static void DeInit()
        {
            GetInstance().m_EventHandlers.Clear();
            GetInstance().m_EventVetoers.Clear();
            GetInstance().bInitted = false;
            m_Instance = null;
        }

        public void Init()
        {
            m_EventHandlers.Clear();
            // Pads with nulls until Size exceeds 85, which gives slots 0 through 85 (86 entries),
            // so every event type in that range can be indexed without a bounds step.
            while (m_EventHandlers.Size() <= 85)
            {
                m_EventHandlers.PushBack(null);
            }
            m_EventVetoers.Clear();
            while (m_EventVetoers.Size() <= 85)
            {
                m_EventVetoers.PushBack(null);
            }
            bInitted = true;
        }

        public static void DebugAllActiveListeners()
        {
            string handlerList = "All Currently Active Handlers\n";
            foreach (EventHandler handler in GetInstance().m_EventHandlers)
            {
                if (handler != null)
                    handlerList += handler.Target.ToString() + ", " + handler.Method.ToString() + "\n";
            }

            Debug.Log(handlerList);

            string vetoList = "All Currently Active Vetoes\n";
            foreach (EventVetoer vetoer in GetInstance().m_EventVetoers)
            {
                if (vetoer != null)
                    vetoList += vetoer.Target.ToString() + ", " + vetoer.Method.ToString() + "\n";
            }

            Debug.Log(vetoList);
        }

        /// <summary>
        /// Delegate + on a null slot yields just the handler. Adding the same handler twice
        /// registers it twice, and it then runs twice per broadcast.
        /// </summary>
        public static void AddSlotEventListener(SlotEventTypes myType, EventHandler handler)
        {
            GetInstance().m_EventHandlers[(int)myType] = GetInstance().m_EventHandlers[(int)myType] + handler;
        }

        /// <summary>
        /// Delegate - drops the last matching occurrence. An absent handler leaves the slot
        /// unchanged, and removing the only one sets the slot back to null.
        /// </summary>
        public static void RemoveSlotEventListener(SlotEventTypes myType, EventHandler handler)
        {
            GetInstance().m_EventHandlers[(int)myType] = GetInstance().m_EventHandlers[(int)myType] - handler;
        }

        public static void AddSlotEventListener(SlotEventTypes myType, EventHandler handler, EventVetoer vetoer)
        {
            GetInstance().m_EventHandlers[(int)myType] = GetInstance().m_EventHandlers[(int)myType] + handler;
            GetInstance().m_EventVetoers[(int)myType] = GetInstance().m_EventVetoers[(int)myType] + vetoer;
        }

        public static void RemoveSlotEventListener(SlotEventTypes myType, EventHandler handler, EventVetoer vetoer)
        {
            GetInstance().m_EventHandlers[(int)myType] = GetInstance().m_EventHandlers[(int)myType] - handler;
            GetInstance().m_EventVetoers[(int)myType] = GetInstance().m_EventVetoers[(int)myType] - vetoer;
        }

        /// <summary>
        /// Removes one occurrence of the handler from every slot, whichever types it was registered
        /// under.
        /// </summary>
        public static void RemoveAllSlotEventListeners(EventHandler handler)
        {
            for (int i = 0; i < GetInstance().m_EventHandlers.Size(); i++)
            {
                GetInstance().m_EventHandlers[i] = GetInstance().m_EventHandlers[i] - handler;
            }
        }

        public static void RemoveAllSlotEventVetoers(EventVetoer vetoer)
        {
            for (int i = 0; i < GetInstance().m_EventVetoers.Size(); i++)
            {
                GetInstance().m_EventVetoers[i] = GetInstance().m_EventVetoers[i] - vetoer;
            }
        }

        /// <summary>
        /// Runs the handlers in registration order without consulting vetoers, and returns
        /// NO_LISTENERS for an empty slot or ALLOWED otherwise.
        /// </summary>
        public static VetoResult Broadcast(SlotEvent e)
        {
            int listenerCount = 0;
            if (GetInstance().m_EventHandlers[(int)e.eventType] != null)
            {
                listenerCount = GetInstance().m_EventHandlers[(int)e.eventType].GetInvocationList().Length;
            }
            if (listenerCount == 0)
            {
                return VetoResult.NO_LISTENERS;
            }

            if (GetInstance().m_EventHandlers[(int)e.eventType] != null)
                GetInstance().m_EventHandlers[(int)e.eventType].Invoke(e);

            return VetoResult.ALLOWED;
        }

        public static VetoResult VetoableBroadcast(SlotEvent e)
        {
            // Because the result starts at DENIED, handlers do not run when no vetoer is
            // registered or when no vote is ALLOW.
            VetoResult interupt = VetoResult.DENIED;
            if (GetInstance().m_EventVetoers[(int)e.eventType] != null)
            {
                Delegate[] eDelegates = GetInstance().m_EventVetoers[(int)e.eventType].GetInvocationList();
                // The first DENY stops polling and wins over earlier ALLOW votes. For example,
                // votes ALLOW, DENY, ALLOW give DENIED, and the third vetoer is never called.
                foreach (EventVetoer del in eDelegates)
                {
                    VetoVote vote = del(e);
                    if (vote == VetoVote.DENY)
                    {
                        interupt = VetoResult.DENIED;
                        break;
                    }
                    else if (vote == VetoVote.ALLOW)
                    {
                        interupt = VetoResult.ALLOWED;
                    }
                }
            }

            int listenerCount = 0;
            if (GetInstance().m_EventHandlers[(int)e.eventType] != null)
            {
                listenerCount = GetInstance().m_EventHandlers[(int)e.eventType].GetInvocationList().Length;
            }
            // With no handlers, NO_LISTENERS replaces whatever the votes gave, even DENIED, and
            // the vetoers have already run by this point.
            if (listenerCount == 0)
            {
                interupt = VetoResult.NO_LISTENERS;
            }
            else if (interupt == VetoResult.ALLOWED && GetInstance().m_EventHandlers[(int)e.eventType] != null)
            {
                GetInstance().m_EventHandlers[(int)e.eventType].Invoke(e);
            }

            return interupt;
        }
    }
}
