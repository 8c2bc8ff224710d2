using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A value that raises OnChanged with the new value whenever it changes. In JSON it is the
	/// plain value (SGPropertyChangedEventConverter), and a read sets Value on the existing
	/// instance, so listeners stay attached across responses.
	/// </summary>
	[JsonConverter(typeof(SGPropertyChangedEventConverter))]
	public class SGPropertyChangedEvent<T> : ISGPropertyChangedValue
	{
		private T m_value;
		private UnityEvent<T> m_onChanged;

		public SGPropertyChangedEvent()
		{
			this.m_onChanged = new ChangedEvent();
		}

		public T Value
		{
			get
			{
				return this.m_value;
			}
			set
			{
				if (!EqualityComparer<T>.Default.Equals(this.m_value, value))
				{
					this.m_value = value;
					this.m_onChanged.Invoke(value);
				}
			}
		}

		public UnityEvent<T> OnChanged
		{
			get
			{
				return this.m_onChanged;
			}
		}

		Type ISGPropertyChangedValue.ValueType
		{
			get
			{
				return typeof(T);
			}
		}

		object ISGPropertyChangedValue.Value
		{
			get
			{
				return this.m_value;
			}
			set
			{
				this.Value = (value == null) ? default(T) : (T)value;
			}
		}

		public override string ToString()
		{
			return (this.m_value == null) ? string.Empty : this.m_value.ToString();
		}

		private class ChangedEvent : UnityEvent<T>
		{
		}
	}
}
