/*
 * Mutable value-type pair holding one field of each type.
 */
using UnityEngine;

namespace PrimitivesPro
{
	public struct Pair<T0, T1>
	{
		public T0 p0;
		public T1 p1;
		
		public Pair(T0 p0, T1 p1) {
			this.p0 = p0;
			this.p1 = p1;
		}
	}
}
