/*
 * Edition and UI language enums; Configuration maps Languages values to culture names.
 */
using System.Resources;

namespace com.calbevia.instantanews.core.model
{
	public enum InstantaNewsVersions { Evaluation = 0, Profissional = 1};
	public enum Languages { en_US = 0, pt_BR= 1, de_DE = 2};
}
