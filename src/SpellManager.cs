/// <summary>
/// Static hub for spells, written like WarpGameManager.
/// </summary>
public class SpellManager {
	public delegate void OnSpellStart(Globals.Upgrade upgradeId, int level, float val);
	/// <summary>
	/// Subscribers get the upgrade, level and value exactly as spellStart receives them.
	/// </summary>
	public static event OnSpellStart onSpellStart;

	public delegate void OnSpellEnd(Globals.Upgrade upgradeId);
	public static event OnSpellEnd onSpellEnd;

	public static void spellStart (Globals.Upgrade upgradeId, int level, float val) {
		// Without a subscriber the event is null, so invoking it unchecked would throw.
		if(onSpellStart!=null){
			onSpellStart(upgradeId, level, val);
		}
	}

	public static void spellEnd (Globals.Upgrade upgradeId) {
		if(onSpellEnd!=null){
			onSpellEnd(upgradeId);
		}
	}
}
