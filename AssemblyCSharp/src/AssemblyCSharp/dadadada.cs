/*
 * Declares an empty class whose constructor and InsertStage do nothing.
 */
using SQLite4Unity3d;
using AssemblyCSharp;
using UnityEngine;

namespace AssemblyCSharp {
	public class dadadada
	{
		public dadadada ()
		{		
		}

		public void InsertStage(){
			

		}
	}
}
