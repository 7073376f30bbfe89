/*
 * Builds sample records for list displays: the constructor picks three text fields at random, and
 * GetFakes fills in numbered names and ages.
 */
namespace Wellera;

public class DataListExample
{
	public string Name { get; set; }
	public int Age { get; set; }
	public bool GenderFluidOrNot { get; set; }
	public string TypeDeSlip { get; set; }
	public string TypeChemise { get; set; }
	public string PorteLaMoustache { get; set; }

	/// <summary>
	/// One generator is shared by every instance.
	/// </summary>
	private static Random _rng = new Random();
	public DataListExample()
	{
		// Each new record draws its own values here, so records from GetFakes can differ in these
		// fields.
		PorteLaMoustache = _rng.Next(1, 3) switch
		{
			1 => "Oui",
			2 => "Non",
			_ => "Oui",
		};
		TypeChemise = _rng.Next(1, 3) switch
		{
			1 => "Fleur",
			2 => "Pois",
			_ => "Marcel",
		};
		TypeDeSlip = _rng.Next(1, 4) switch
		{
			1 => "Cuir",
			2 => "Laine",
			3 => "Nylon",
			_ => "Soie",
		};
	}
	public override string ToString()
	{
		// Only name, age and the flag are printed, with the flag shown as oui or non.
		return $"Name:{Name}, Age:{Age}, fluid:{(GenderFluidOrNot ? "oui" : "non")}";
	}

	/// <summary>
	/// A count of 0 or less returns an empty list; a count of 3 gives "Un nom 0" to "Un nom 2" with
	/// ages 0 to 2.
	/// </summary>
	public static List<DataListExample> GetFakes(int count = 3)
	{
		List<DataListExample> retour = new List<DataListExample>();
		for(int i = 0; i < count;  i++)
		{
			retour.Add(new DataListExample()
			{
				Name = $"Un nom {i}",
				Age = i,
				GenderFluidOrNot = true
			});
		}
		return retour;
	}
}
