namespace GMReloaded
{
	public enum Layer
	{
		Default = 0,
		EquipThumbRenderer = 8
	}
}
