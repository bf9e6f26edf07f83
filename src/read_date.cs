using UnityEngine;

public class read_date : MonoBehaviour {
	// The release-build switch that gates the ads; this build is the release.
	public static bool dev_release = true;
}
