/*
 * Contract for the analytics service lifecycle: initialize with an int or string player id, pause
 * by flag per player id, and kill; it is also disposable and JSON-referenced.
 */
using System;
using UnityEngine;
using RENNOTIA.Core;

namespace RENNOTIA.Client
{
	public interface ISGAnalyticsService : IDisposable, ISGLogging, ISGService, ISGJsonReference
	{
		void InitializeAnalyticsService(int playerId);
		void InitializeAnalyticsService(string playerId);
		void KillAnalyticsService();
		void PauseAnalyticsService(bool pause, int playerId);
	}
}
