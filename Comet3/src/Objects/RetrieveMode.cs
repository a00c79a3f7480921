/*
 * Four retrieve modes; All is value 0, so an unset RetrieveMode means All.
 */
namespace Comet3.Objects;

public enum RetrieveMode {

	All,
	New,
	Last,
	FromDate
}
