using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Typed message hub. A receiver added for T gets every broadcast object that is a T, so a
	/// receiver of an interface hears every class implementing it. Lower priority values run
	/// first; equal priorities run in the order they were added.
	/// </summary>
	public abstract class SGBroadcaster<T> : SGSingleton<T>, ISGBroadcaster where T : SGBroadcaster<T>
	{
		private class Receiver
		{
			public Type Type;
			public Delegate Action;
			public Action<object> Invoke;
			public uint Priority;
			public long Order;
		}

		private readonly List<Receiver> m_receivers = new List<Receiver>();
		private readonly HashSet<object> m_cancelled = new HashSet<object>();
		private long m_order;

		protected SGBroadcaster()
		{
		}

		/// <summary>
		/// Adding the same receiver for the same type again only changes its priority.
		/// </summary>
		public void Add<U>(UnityAction<U> receiver, uint priority = uint.MaxValue)
		{
			if (receiver == null)
			{
				return;
			}
			Remove<U>(receiver);
			m_receivers.Add(new Receiver { Type = typeof(U), Action = receiver, Invoke = (args) => receiver((U)args), Priority = priority, Order = m_order++ });
			m_receivers.Sort((a, b) => a.Priority != b.Priority ? a.Priority.CompareTo(b.Priority) : a.Order.CompareTo(b.Order));
		}

		/// <summary>
		/// Delivers args to every matching receiver until one calls Cancel(args). Receivers added
		/// during the broadcast wait for the next one; receivers removed during it are skipped.
		/// Returns true when at least one receiver got args and none cancelled it.
		/// </summary>
		public bool Broadcast(object args)
		{
			if (args == null)
			{
				return false;
			}
			bool delivered = false;
			m_cancelled.Remove(args);
			foreach (Receiver receiver in m_receivers.ToArray())
			{
				if (!receiver.Type.IsInstanceOfType(args) || !m_receivers.Contains(receiver))
				{
					continue;
				}
				receiver.Invoke(args);
				delivered = true;
				if (m_cancelled.Contains(args))
				{
					m_cancelled.Remove(args);
					return false;
				}
			}
			return delivered;
		}

		/// <summary>
		/// Stops the running broadcast of args after the current receiver.
		/// </summary>
		public void Cancel(object args)
		{
			if (args != null)
			{
				m_cancelled.Add(args);
			}
		}

		public void Remove<U>(UnityAction<U> receiver)
		{
			m_receivers.RemoveAll((r) => r.Type == typeof(U) && r.Action.Equals(receiver));
		}

		public void RemoveAll<U>()
		{
			m_receivers.RemoveAll((r) => r.Type == typeof(U));
		}

		public void RemoveAll()
		{
			m_receivers.Clear();
			m_cancelled.Clear();
		}
	}
}
