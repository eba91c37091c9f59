using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Builds the base-data location for the storage mode held in AppState.StorageMode; each mode yields
/// a different prefix and layout.
/// </summary>
public sealed class AppPaths
{


	public AppPaths() : base()
	{
	}



	public static string GetBasePath()
	{
		if (AppState.StorageMode == StringTable.Get(-1167389400))
		{
			if (AppState.ConnectionOverride != string.Empty)
			{
				return AppState.ConnectionOverride;
			}
			if (AppState.GetAutoSaveFlag())
			{
				return StringTable.Get(-1167389380) + AppState.GetServerAddress() + StringTable.Get(-1167389426);
			}
			return string.Concat(new string[]
			{
				StringTable.Get(-1167389380),
				AppState.GetServerAddress(),
				StringTable.Get(-1167389313),
				AppState.GetConnectionLabel(),
				StringTable.Get(-1167389359),
				AppState.GetAccessCode()
			});
		}
		else
		{
			if (AppState.StorageMode == StringTable.Get(-1167389275))
			{
				return StringTable.Get(-1167389270) + Application.StartupPath + StringTable.Get(-1167389255);
			}
			// A configured GetConfigPath() value takes precedence; only when ValueConverter.IsEmpty rejects it
			// does the folder beside the program get used.
			return StringTable.Get(-1167389204) + ((!ValueConverter.IsEmpty(AppState.GetConfigPath())) ? AppState.GetConfigPath() : (Application.StartupPath + StringTable.Get(-1167389657))) + StringTable.Get(-1167389645);
		}
	}



	public static string ResolveBasePath(bool useAlternate)
	{
		if (!useAlternate)
		{
			return AppPaths.GetBasePath();
		}
		// The alternate form mirrors GetBasePath branch for branch, and a ConnectionOverride value still
		// wins unchanged.
		if (AppState.StorageMode == StringTable.Get(-1167389400))
		{
			if (AppState.ConnectionOverride != string.Empty)
			{
				return AppState.ConnectionOverride;
			}
			if (AppState.GetAutoSaveFlag())
			{
				return StringTable.Get(-1167389380) + AppState.GetServerAddress() + StringTable.Get(-1167389599);
			}
			return string.Concat(new string[]
			{
				StringTable.Get(-1167389380),
				AppState.GetServerAddress(),
				StringTable.Get(-1167389602),
				AppState.GetConnectionLabel(),
				StringTable.Get(-1167389359),
				AppState.GetAccessCode()
			});
		}
		else
		{
			if (AppState.StorageMode == StringTable.Get(-1167389275))
			{
				return StringTable.Get(-1167389270) + Application.StartupPath + StringTable.Get(-1167389520);
			}
			// Unlike GetBasePath, this branch always uses the program folder and never consults
			// GetConfigPath().
			return StringTable.Get(-1167389204) + Application.StartupPath + StringTable.Get(-1167389465);
		}
	}
}
