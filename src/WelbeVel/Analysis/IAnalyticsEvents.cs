/*
 * Declares one contract for sending an analytics event tagged with category, action and optional
 * strings.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = System.Random;

namespace WelbeVel.Analysis {
	public interface IAnalyticsEvents {
		/// <summary>
		/// Because of params, callers may omit extra, giving an empty array.
		/// </summary>
		void Send(CategoryType categoryType, ActionType actionType, params string[] extra);
	}
}
