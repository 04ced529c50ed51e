/*
 * Four message kinds with no explicit numbers, so Info is 0 and BreakOperation is 3.
 */
namespace Bramelor.Interconnect.Demo {
	public enum MessageType {
		Info, 
		Warning, 
		Error,
		BreakOperation
	} 
}
