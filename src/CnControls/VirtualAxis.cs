/*
 * Holds one named float that other input code writes and reads; the name is fixed at construction,
 * and Value stays zero until written.
 */
using UnityEngine;

namespace CnControls {
	/// <summary>
	/// A virtual axis is identified by name and accumulates its state based on what other
	/// code is telling it.
	/// </summary>
	public class VirtualAxis {
		public VirtualAxis (string name) {
			Name = name;
		}
		
		/// <summary>
		/// The name of the axis
		/// </summary>
		public string Name {
			get;
			set;
		}
		
		/// <summary>
		/// The current value of the axis
		/// </summary>
		public float Value {
			get;
			set;
		}
	}
}
