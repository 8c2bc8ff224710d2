/*
 * Registers, looks up and unregisters providable services by type, and draws their debug GUI.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGServiceProvider : IDisposable
	{
		IEnumerable<ISGService> Services { get; }
		/// <summary>
		/// Only Register requires T to be a class, and it returns the registered instance.
		/// </summary>
		T Register<T>() where T : class, ISGProvidableService;
		bool Provides<T>() where T : ISGProvidableService;
		T Get<T>() where T : ISGProvidableService;
		void Unregister<T>() where T : ISGProvidableService;
		void OnServiceDebugGUI();
	}
}
