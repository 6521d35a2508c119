/*
 * Holds gesture data as fields only: PathSet arrays in primary and secondary tables, each keyed by
 * int and by string, plus a Vector2 per int key and one origin point.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
	[System.Serializable]
	public sealed class GestureState
	{
		private Dictionary<int, PathSet[]> primaryPathsById = new Dictionary<int, PathSet[]>();

		private Dictionary<int, PathSet[]> secondaryPathsById = new Dictionary<int, PathSet[]>();

		private Dictionary<int, Vector2> positionsById = new Dictionary<int, Vector2>();

		private Vector2 origin = Vector2.zero;

		private Dictionary<string, PathSet[]> primaryPathsByName = new Dictionary<string, PathSet[]>();

		private Dictionary<string, PathSet[]> secondaryPathsByName = new Dictionary<string, PathSet[]>();
	}
}
