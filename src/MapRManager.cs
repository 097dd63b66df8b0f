/// <summary>
/// The map chosen; map numbers start at 1.
/// </summary>
public class MapRManager {
	public int curMapIndex = 1;

	public void SetCurMapIndex(int i) {
		curMapIndex = i;
	}
}
