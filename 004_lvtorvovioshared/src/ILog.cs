/*
 * A log sink that takes a tag and a message for each line.
 */
namespace lv.torvovio.shared
{
	public interface ILog
	{
		void WriteLine(string tag, string message);
	}
}
