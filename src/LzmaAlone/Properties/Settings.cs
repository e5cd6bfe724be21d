/*
 * Provides one lazily created Settings instance through Value, taking a lock and checking for null
 * a second time so that concurrent first reads create only one object.
 */
using System.Threading;

namespace LzmaAlone.Properties {

	public class Settings{
		// Singleton
		private static Settings m_Value = null;
		private static readonly object m_SyncObject = new object();

		public Settings() {
			
		}
		public static Settings Value {
			get {
				if (m_Value == null) {
					Monitor.Enter(m_SyncObject);

					if (m_Value == null) {
						try {
							m_Value = new Settings();
						} finally {
							Monitor.Exit(m_SyncObject);
						}
					} else {
						Monitor.Exit(m_SyncObject);
					}
				}
				return m_Value;
			}
		}
	}
}
