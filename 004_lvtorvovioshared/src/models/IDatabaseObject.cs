/*
 * Integer ID that DatabaseConnection uses to decide between insert and update.
 */
namespace lv.torvovio.shared.models {
	public interface IDatabaseObject {
		int ID { get; set; }
	}
}
