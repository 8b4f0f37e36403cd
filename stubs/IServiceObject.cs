// Stand-in for the code generator's runtime (namespace CodeGenerator), which no registry serves:
// the base interface of the generated service wrappers, with the members PeltaNor implements.
namespace CodeGenerator
{
	/// <summary>
	/// A generated wrapper around one device service.
	/// </summary>
	public interface IServiceObject
	{
		/// <summary>
		/// The type of the wrapped service.
		/// </summary>
		string ServiceType { get; }

		/// <summary>
		/// The id of the wrapped service.
		/// </summary>
		string ServiceId { get; }

		/// <summary>
		/// True if the wrapped service is of the given type; the version is ignored.
		/// </summary>
		bool IsServiceOfType(string serviceType);

		/// <summary>
		/// Loads the wrapped service.
		/// </summary>
		void LoadService();

		/// <summary>
		/// True once the wrapped service is loaded.
		/// </summary>
		bool ServiceLoaded { get; }

		/// <summary>
		/// The major version the wrapper is generated for.
		/// </summary>
		int MajorVersion { get; }

		/// <summary>
		/// The minor version the wrapper is generated for.
		/// </summary>
		int MinorVersion { get; }

		/// <summary>
		/// Raised while the wrapped service is loading.
		/// </summary>
		event XDOPLib.ILoadServiceCallback ServiceLoading;
	}
}
