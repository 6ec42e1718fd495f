/// <summary>
/// Lists six climate kinds with fixed values zero through five.
/// </summary>
public enum Climate
{
	Desert = 0 ,
	Tropical = 1,
	Snow = 2,
	Woodland = 3,
	Magma = 4,
	Funky = 5
	
};
