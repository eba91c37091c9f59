using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Builds the base-data location for the storage mode returned by AppState.arf(); each mode yields
/// a different prefix and layout.
/// </summary>
public sealed class AppPaths
{


	public AppPaths() : base()
	{
	}



	public static string GetBasePath()
	{
		if (AppState.arf() == StringTable.Get(-1167389400))
		{
			if (AppState.arl() != string.Empty)
			{
				return AppState.arl();
			}
			if (AppState.arn())
			{
				return StringTable.Get(-1167389380) + AppState.ard() + StringTable.Get(-1167389426);
			}
			return string.Concat(new string[]
			{
				StringTable.Get(-1167389380),
				AppState.ard(),
				StringTable.Get(-1167389313),
				AppState.arh(),
				StringTable.Get(-1167389359),
				AppState.arj()
			});
		}
		else
		{
			if (AppState.arf() == StringTable.Get(-1167389275))
			{
				return StringTable.Get(-1167389270) + Application.StartupPath + StringTable.Get(-1167389255);
			}
			// A configured arb() value takes precedence; only when ValueConverter.axo rejects it
			// does the folder beside the program get used.
			return StringTable.Get(-1167389204) + ((!ValueConverter.IsEmpty(AppState.arb())) ? AppState.arb() : (Application.StartupPath + StringTable.Get(-1167389657))) + StringTable.Get(-1167389645);
		}
	}



	public static string ResolveBasePath(bool useAlternate)
	{
		if (!useAlternate)
		{
			return AppPaths.GetBasePath();
		}
		// The alternate form mirrors GetBasePath branch for branch, and an arl() override still
		// wins unchanged.
		if (AppState.arf() == StringTable.Get(-1167389400))
		{
			if (AppState.arl() != string.Empty)
			{
				return AppState.arl();
			}
			if (AppState.arn())
			{
				return StringTable.Get(-1167389380) + AppState.ard() + StringTable.Get(-1167389599);
			}
			return string.Concat(new string[]
			{
				StringTable.Get(-1167389380),
				AppState.ard(),
				StringTable.Get(-1167389602),
				AppState.arh(),
				StringTable.Get(-1167389359),
				AppState.arj()
			});
		}
		else
		{
			if (AppState.arf() == StringTable.Get(-1167389275))
			{
				return StringTable.Get(-1167389270) + Application.StartupPath + StringTable.Get(-1167389520);
			}
			// Unlike GetBasePath, this branch always uses the program folder and never consults
			// arb().
			return StringTable.Get(-1167389204) + Application.StartupPath + StringTable.Get(-1167389465);
		}
	}
}
