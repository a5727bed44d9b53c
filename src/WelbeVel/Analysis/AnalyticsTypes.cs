/*
 * Declares two analytics enums in WelbeVel.Analysis, both without values.
 */
namespace WelbeVel.Analysis {
	public enum CategoryType {
	}

	public enum ActionType {
	}
}
