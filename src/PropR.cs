/// <summary>
/// An item sold in the store, such as the medical kit: its price and how many the player has.
/// </summary>
public class PropR {
	public int price;
	public int count;

	public PropR(int price, int count) {
		this.price = price;
		this.count = count;
	}

	public int getCount() {
		return count;
	}

	public void setCount(int n, bool bSave) {
		count = n;
	}
}
