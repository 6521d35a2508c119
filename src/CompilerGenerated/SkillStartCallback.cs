using System.Collections;
using UnityEngine;

namespace CompilerGenerated
{
	/// <summary>
	/// A running skill's start for one style: the coroutine body that plays it at the targets.
	/// </summary>
	public delegate IEnumerator SkillStartCallback(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch);
}
