using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ISeeYouModule2
{
	/// <summary>
	/// Keeps what module 2 records. The definitions are made in the field initializer, so they are
	/// there whichever script wakes first.
	/// </summary>
	public class DataManager : MonoBehaviour
	{
		public Dictionary<EGoalDefinitions, bool> UnlockedDefinitions = Enum.GetValues(typeof(EGoalDefinitions))
			.Cast<EGoalDefinitions>()
			.ToDictionary(definition => definition, definition => true);
	}
}
