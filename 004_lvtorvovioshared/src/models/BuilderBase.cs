/*
 * Base builder that creates a new P and hands it over on Build, then clears its reference so later
 * setter calls throw.
 */
namespace lv.torvovio.shared.models {
	public class BuilderBase<T, P> where T : BuilderBase<T, P> 
	where P : class, new() {
		protected P obj;
		protected T _this;

		protected BuilderBase() {
			obj = new P();
			_this = (T) this;
		}

		public P Build() {
			var toBuild = obj;
			obj = null;
			return toBuild;
		}

	}
}
