using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
	/// <summary>
	/// Helpers for reward data and layout sizes, and for unit ids: a unit id is its base id plus
	/// its variant (its face) below ID_STEP.
	/// </summary>
	public static class MathUtil
	{
		/// <summary>
		/// The reward keys that get a popup of their own.
		/// </summary>
		public static readonly string[] CurrencyKeys = { "gold", "gem", "stamina", "exp", "point" };

		private const int ID_STEP = 100;

		/// <summary>
		/// A reward dictionary as a list, one entry per reward: {"type": key, "amount": value}.
		/// </summary>
		public static Dictionary<string, object>[] GetRewards(Dictionary<string, object> rewards)
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			if (rewards != null)
				foreach (KeyValuePair<string, object> entry in rewards)
					list.Add(new Dictionary<string, object> { { "type", entry.Key }, { "amount", entry.Value } });
			return list.ToArray();
		}

		/// <summary>
		/// The sprite of a perk: its code without the level digits that end it.
		/// </summary>
		public static string PerkSprite(string perk)
		{
			return perk.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
		}

		/// <summary>
		/// A reply with the rewards added to it (a reply's own entry of the same key wins).
		/// </summary>
		public static Dictionary<string, object> MergeRewards(Dictionary<string, object> rewards, Dictionary<string, object> reply)
		{
			Dictionary<string, object> merged = rewards == null ? new Dictionary<string, object>() : new Dictionary<string, object>(rewards);
			if (reply != null)
				foreach (KeyValuePair<string, object> entry in reply)
					merged[entry.Key] = entry.Value;
			return merged;
		}

		/// <summary>
		/// A dictionary as JSON text.
		/// </summary>
		public static string ToJson(Dictionary<string, object> data)
		{
			return JsonFx.Json.JsonWriter.Serialize(data);
		}

		/// <summary>
		/// A length laid out for the reference width, scaled to the width of the given size.
		/// </summary>
		public static float ScaleLength(Vector2 size, float referenceWidth, float length)
		{
			return length * size.x / referenceWidth;
		}

		/// <summary>
		/// The entries sorted by key.
		/// </summary>
		public static Dictionary<string, object> SortByKey(Dictionary<string, object> data)
		{
			Dictionary<string, object> sorted = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> entry in new SortedDictionary<string, object>(data, StringComparer.Ordinal))
				sorted[entry.Key] = entry.Value;
			return sorted;
		}

		/// <summary>
		/// The variant (face) of a unit id.
		/// </summary>
		public static int Variant(int id)
		{
			return id % ID_STEP;
		}

		/// <summary>
		/// The base id of a unit id, which is also the id of its first costume.
		/// </summary>
		public static int BaseId(int id)
		{
			return id - Variant(id);
		}

		/// <summary>
		/// The costume a unit id wears: unit ids are costume ids, so the id itself.
		/// </summary>
		public static int CostumeId(int id)
		{
			return BaseId(id) + Variant(id);
		}
	}
}
