using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Lane setup of the play screen: the vehicle rows that the lanes draw from, and the list of lane
/// types that CON_LanScript and CON_PlayScript read by distance. A type is 98 (no traffic), 99 (a
/// lane of CNV obstacles) or a traffic type 1-5 of Common.TanSuatLan.
/// </summary>
public class CON_ThietLapLanScript : MonoBehaviour {

	// Lanes added per batch; CON_PlayScript asks for a new batch while five lanes are still ahead.
	private const int SO_LAN_THEM = 20;

	void Awake () {
		Common.listPhuongTien = Common.ds.ThongTinPhuongTien ().ToList ();
		Common.listLoaiLan = new List<int> ();
		AddThemLan ();
	}

	public void AddThemLan () {
		for (int i = 0; i < SO_LAN_THEM; i++) {
			if (Common.listLoaiLan.Count == 0) {
				Common.listLoaiLan.Add (98);
			} else if (Random.Range (0, 5) == 0) {
				Common.listLoaiLan.Add (99);
			} else {
				Common.listLoaiLan.Add (Random.Range (1, 6));
			}
		}
	}
}
