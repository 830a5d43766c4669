#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// ViewModelDiagramSerializationHelper checks the version information of serialized models.
	/// </summary>
	public sealed class ViewModelDiagramSerializationHelper : ViewModelDiagramSerializationHelperBase
	{
		/// <summary>
		/// Returns instance of the singleton serialization helper.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public static ViewModelDiagramSerializationHelper Instance
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				// The instance is created on first access. Because the constructor is private,
				// this is the only place an instance is made.
				if (instance == null)
				{
					instance = new ViewModelDiagramSerializationHelper();
				}
				return instance;
			}
		}
		
		#region Version conversion support
		/// <summary>
		/// Inspects the version information in the supplied XmlReader and raises version mismatch
		/// events for any mismatches that are found.
		/// </summary>
		protected override void CheckVersion(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader)
		{
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (reader == null) throw new global::System.ArgumentNullException("reader");

			// Pre-computed version information
			global::System.Version version1_0_0_0 = new global::System.Version("1.0.0.0");
			global::System.Version version1_0_1_0 = new global::System.Version("1.0.1.0");
			global::System.Version version1_1_0_0 = new global::System.Version("1.1.0.0");
			global::System.Version version1_1_1_0 = new global::System.Version("1.1.1.0");
			global::System.Version version1_1_2_0 = new global::System.Version("1.1.2.0");
			global::System.Version version1_1_3_0 = new global::System.Version("1.1.3.0");
			global::System.Version version1_1_4_0 = new global::System.Version("1.1.4.0");

			// Version specified on the root element
			string dslVersionString = reader.GetAttribute("dslVersion");
			// A root element without a dslVersion attribute is accepted with no check and no
			// message.
			if (dslVersionString != null)
			{
				try
				{
					global::System.Version actualVersion = new global::System.Version(dslVersionString);
									if (actualVersion != version1_0_0_0 &&
				actualVersion != version1_0_1_0 &&
				actualVersion != version1_1_0_0 &&
				actualVersion != version1_1_1_0 &&
				actualVersion != version1_1_2_0 &&
				actualVersion != version1_1_3_0 &&
				actualVersion != version1_1_4_0 )
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, version1_1_4_0, actualVersion);
				}
				}
				catch(global::System.ArgumentException)
				{
					// Version(string) throws ArgumentException for fewer than two or more than
					// four parts, or for a negative part. It throws FormatException for a
					// non-numeric part and OverflowException for a part beyond Int32. All three
					// cases are recorded as an invalid dslVersion value instead of propagating.
					ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(global::System.Version), dslVersionString);
				}
				catch (global::System.FormatException)
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(global::System.Version), dslVersionString);
				}
				catch (global::System.OverflowException)
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(global::System.Version), dslVersionString);
				}
			}
		}
		/// <summary>
		/// Use the Instance property to get the serialization helper.
		/// </summary>
		private ViewModelDiagramSerializationHelper() {}
		/// <summary>
		/// The singleton instance of the serialization helper.
		/// </summary>
		private static ViewModelDiagramSerializationHelper instance;
		#endregion //Version conversion support
	}
}
#pragma warning restore 1591
