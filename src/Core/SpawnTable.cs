/*
 * Turns keys and weights into picking data, either from LevelRecords or from ready key and weight
 * lists. Each LevelRecord adds its template key and weight plus its requirement bonuses. Build
 * sums weights per key after scaling and modifiers. It then stores running totals, each key's
 * share of the total, and the minimum, maximum and average; the getters read these back.
 */
namespace Core
{
[System.Serializable]
public sealed partial class SpawnTable
{
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat totalWeight;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat minWeight;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat maxWeight;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat averageWeight;

	private System.Collections.Generic.Dictionary<string, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> weightsByKey;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat baseRate;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat bonusRate;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat extraRate;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat[] cumulativeWeights;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat lowThreshold;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat highThreshold;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat[] normalizedWeights;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat scale;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat offset;

	/// <summary>
	/// False in every new object, so each constructor always loads the flag from a preset.
	/// </summary>
	private bool isSetup;

	public SpawnTable(LevelRecord[] levels, System.Collections.Generic.Dictionary<string, int> modifiers, float scale)
	{
		if (isSetup)
		{
		}
		else
			isSetup = AssemblyLoader.ccv(130299) != 0;

		// A null level array returns before Build, leaving weightsByKey and the arrays null.
		if (Boo.Lang.Runtime.RuntimeServices.op_Equality((System.Array)levels, (System.Array)null))
			return;
		System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<float> weights = new System.Collections.Generic.List<float>();
		System.Collections.Generic.List<int> sources = new System.Collections.Generic.List<int>();
		int index = AssemblyLoader.ccv(130303);
		while (index < levels.Length)
		{
			// Key and base weight come from the record's template, so each record needs one.
			string key = levels[index].GetTemplate().__n9d1e0e2d9459d06523ad13e2();
			float weight = levels[index].GetTemplate().__ndbc1b4c900ffe48d575b5da5();
			System.Collections.Generic.List<string> bonusKeys = levels[index].GetBonusKeys();
			System.Collections.Generic.List<float> bonusValues = levels[index].GetBonusValues();
			int j;
			if (bonusKeys != null)
				if (bonusKeys.Count > AssemblyLoader.ccv(130307))
				{
					// Bonus entries with the template's own key add to this record's weight.
					// Example: key "5" with weight 10 and bonuses "5":3 and "6":2 gives ("5", 13)
					// here and ("6", 2) below.
					for (j = AssemblyLoader.ccv(130311); j < bonusKeys.Count; j += AssemblyLoader.ccv(130315))
						if (bonusKeys[j] == key)
							weight += bonusValues[j];
				}
			keys.Add(key);
			weights.Add(weight);
			sources.Add(index);
			if (bonusKeys != null)
				if (bonusKeys.Count > AssemblyLoader.ccv(130319))
				{
					// Every other bonus key becomes an entry of its own, tagged with the same
					// source index.
					for (j = AssemblyLoader.ccv(130323); j < bonusKeys.Count; j += AssemblyLoader.ccv(130327))
					{
						if (bonusKeys[j] == key)
							continue;
						keys.Add(bonusKeys[j]);
						weights.Add(bonusValues[j]);
						sources.Add(index);
					}
				}
			index += AssemblyLoader.ccv(130331);
		}
		Build(keys, weights, modifiers, scale, sources);
	}

	public SpawnTable(System.Collections.Generic.List<string> keys, System.Collections.Generic.List<float> weights)
	{
		if (isSetup)
		{
		}
		else
			isSetup = AssemblyLoader.ccv(130335) != 0;

		// No modifiers and a preset scale apply to lists given directly.
		Build(keys, weights, null, AssemblyLoader.ccv(130339), null);
	}

	/// <summary>
	/// Sums the weights by key (each scaled, plus the key's modifier where one is given), then keeps
	/// the running totals for picking by a roll and the shares of the total.
	/// </summary>
	private void Build(System.Collections.Generic.List<string> keys, System.Collections.Generic.List<float> weights, System.Collections.Generic.Dictionary<string, int> modifiers, float scale, System.Collections.Generic.List<int> sources)
	{
		this.scale = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)scale;
		weightsByKey = new System.Collections.Generic.Dictionary<string, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat>();
		for (int i = 0; i < keys.Count; i++)
		{
			// Example: weight 10, scale 1.5 and modifier 2 give 17; the modifier is added after
			// scaling, so it is not scaled.
			float weight = weights[i] * scale;
			int modifier;
			if (modifiers != null && modifiers.TryGetValue(keys[i], out modifier))
				weight += modifier;
			float sum;
			// A key seen before adds to its running sum, so duplicate keys merge into one entry.
			weightsByKey.TryGetValue(keys[i], out CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat known);
			sum = known + weight;
			weightsByKey[keys[i]] = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)sum;
		}
		// Both arrays are filled by enumerating the same unchanged dictionary, so index i means
		// the same key in each.
		cumulativeWeights = new CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat[weightsByKey.Count];
		normalizedWeights = new CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat[weightsByKey.Count];
		float total = 0f;
		float min = float.MaxValue;
		float max = 0f;
		int index = 0;
		foreach (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat weight in weightsByKey.Values)
		{
			total += weight;
			min = UnityEngine.Mathf.Min(min, weight);
			max = UnityEngine.Mathf.Max(max, weight);
			// Example: sums of 2, 3 and 5 in that order give running totals of 2, 5 and 10.
			cumulativeWeights[index++] = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)total;
		}
		index = 0;
		// The same sums give shares of 0.2, 0.3 and 0.5; a total of 0 makes every share 0 instead
		// of dividing by zero.
		foreach (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat weight in weightsByKey.Values)
			normalizedWeights[index++] = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)(total > 0f ? weight / total : 0f);
		totalWeight = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)total;
		// An empty table reports 0 rather than the float.MaxValue the search started from.
		minWeight = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)(weightsByKey.Count > 0 ? min : 0f);
		// max starts at 0, so it never reads below 0.
		maxWeight = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)max;
		// Example: a total of 10 over three keys gives an average of 3.33; an empty table gives 0.
		averageWeight = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)(weightsByKey.Count > 0 ? total / weightsByKey.Count : 0f);
	}

	/// <summary>
	/// The summed weight of one key (0 when the table has none for it).
	/// </summary>
	public float __n4d7b3ef7300acf70c892d832(string key)
	{
		CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat weight;
		// A table built from a null level array has no dictionary and reports 0 for every key.
		if (weightsByKey != null && weightsByKey.TryGetValue(key, out weight))
			return weight;
		return 0f;
	}

	/// <summary>
	/// The weight kept for a level number (levels' requirements are keyed by their number).
	/// </summary>
	public float __n01ba4719c80b6fe911b091a7(int level)
	{
		// Example: level 3 looks up key "3", the same string UpdateCache makes from a requirement
		// key.
		return __n4d7b3ef7300acf70c892d832(level.ToString());
	}

	public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat[] __nf299791cddd3d6664f667084()
	{
		// The live array, in the dictionary's order, with no key stored beside each share.
		return normalizedWeights;
	}

	public float __nef6cbd2161eaea7943ce8693()
	{
		return totalWeight;
	}

	public float __n084fed08b978af4d7d196a74()
	{
		return minWeight;
	}

	public float __nab897fbdedfa502b2d839b6a()
	{
		return maxWeight;
	}

	public float __ne52d9c508c502347344d8c07()
	{
		return averageWeight;
	}

	public float __n1f18d650d205d71d934c3646()
	{
		return baseRate;
	}

	public float __nffe679bb831c95b67dc17819()
	{
		return bonusRate;
	}

	public float __n2f0fd1e89b8de1d57292742e()
	{
		return extraRate;
	}

	public float __nbeead77994cf573341ec17b5()
	{
		return lowThreshold;
	}

	public float __n8f11b05da785e43e713d0377()
	{
		return highThreshold;
	}

	public float __n68aa2e2ee5dff96e3355e6c7()
	{
		return scale;
	}

	public float __ne7cf46a078fed4fafd0b5e3a()
	{
		return offset;
	}
}

}
