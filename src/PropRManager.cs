/// <summary>
/// The player's items.
/// </summary>
public class PropRManager {
	PropR medical = new PropR(50, 0);

	public PropR getMedical() {
		return medical;
	}
}
