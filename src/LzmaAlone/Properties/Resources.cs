namespace LzmaAlone.Properties {

	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	internal class Resources {
		
		private static global::System.Resources.ResourceManager _resMgr;
		
		/// <summary>
		/// Null until assigned through Culture.
		/// </summary>
		private static global::System.Globalization.CultureInfo _resCulture;
		
		internal Resources() {
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture {
			get {
				return _resCulture;
			}
			set {
				_resCulture = value;
			}
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager {
			get {
				// Built on first access and reused afterwards. It reads the resource set named
				// "Resources" from this class's assembly.
				if (((_resMgr == null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources", typeof(Resources).Assembly);
					_resMgr = temp;
				}
				return _resMgr;
			}
		}
	}
}
