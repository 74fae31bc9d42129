using System.Collections.Generic;
using UnityEngine;

namespace GMReloaded
{
	/// <summary>
	/// Texts by id, from the key=value lines of Resources/Localization.txt, loaded once.
	/// </summary>
	public class Localization : Singleton<Localization>
	{
		private Dictionary<string, string> values = new Dictionary<string, string>();

		public Localization()
		{
			TextAsset table = Resources.Load<TextAsset>("Localization");
			if (table == null)
				return;

			foreach (string line in table.text.Split('\n'))
			{
				int split = line.IndexOf('=');
				if (split > 0)
					values[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
			}
		}

		/// <summary>
		/// A missing id returns the id itself.
		/// </summary>
		public string GetValue(string id)
		{
			string value;
			return id != null && values.TryGetValue(id, out value) ? value : id;
		}
	}
}
