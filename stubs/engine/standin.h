/*
 * Engine stand-in (stubs/engine): what its libraries share. The database engine's native
 * libraries can't be had here, so each function the built code calls answers the least that lets
 * the calling code go on, inventing no data: allocations give distinct non-null handles; opening,
 * creating, adding, writing, deleting and settings succeed and nothing is kept; nothing is ever
 * found or listed; headers, structures, snapshots and counters come back zeroed; names and
 * version strings come back empty; the error getters answer 0.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* the engine's status codes that the calling code checks for */
#define OK		0
#define INOT_ERR	101	/* could not find the record: nothing found, end of the list */
#define BATCHEOF	428	/* end of a batch */

/* the largest block handed back zeroed (ctgvars, 0x6c0 bytes, is the largest structure) */
#define ZEROED_SIZE	0x1000

/* every name and version string: empty, whether read as one- or two-byte characters */
static const char empty[4];

/* a distinct non-null handle for each allocation; it holds no data and is never freed */
static inline void *new_handle(void)
{
	return calloc(1, 64);
}

/* distinct non-zero numbers: session ids, save points, transactions, queues */
static inline int32_t next_number(void)
{
	static int32_t last;
	return __sync_add_and_fetch(&last, 1);
}

/* a header, node or structure handed back by pointer: zeroed again at each call */
static inline void *zeroed(void)
{
	static __thread char block[ZEROED_SIZE];
	memset(block, 0, sizeof block);
	return block;
}
