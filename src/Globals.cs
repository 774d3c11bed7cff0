/// <summary>
/// Holds only the Upgrade enum: heal, nuke and boost spells.
/// </summary>
public class Globals
{
	public enum Upgrade { SPELL_HEAL, SPELL_NUKE, SPELL_BOOST };
}
