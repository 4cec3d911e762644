/*
 * Stand-in for Windows' iphlpapi.dll (IP Helper API) on machines that are not Windows.
 * The build compiles it into libiphlpapi.so, which Mono loads for DllImport("iphlpapi.dll").
 * It holds only AddIPAddress and DeleteIPAddress, as src/Commn/DataHelper.cs declares them.
 * It changes no real interface: it keeps the added addresses in a table of its own.
 */
#include <net/if.h>
#include <stdint.h>

#define MAX_ADDRESSES 64
#define ERROR_INVALID_PARAMETER 87
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_OBJECT_ALREADY_EXISTS 5010
#define ERROR_NOT_FOUND 1168

struct added_address
{
    int used;
    uint32_t address;
    uint32_t mask;
    int if_index;
    uintptr_t context;
};

static struct added_address table[MAX_ADDRESSES];
static uintptr_t next_context = 1;

uint32_t AddIPAddress(uint32_t address, uint32_t ipMask, int ifIndex, void **nteContext, void **nteInstance)
{
    char name[IF_NAMESIZE];
    int i, free_slot = -1;

    *nteContext = 0;
    *nteInstance = 0;
    if (ifIndex <= 0 || if_indextoname((unsigned int)ifIndex, name) == 0)
        return ERROR_INVALID_PARAMETER;
    for (i = 0; i < MAX_ADDRESSES; i++)
    {
        if (table[i].used && table[i].address == address)
            return ERROR_OBJECT_ALREADY_EXISTS;
        if (!table[i].used && free_slot < 0)
            free_slot = i;
    }
    if (free_slot < 0)
        return ERROR_NOT_ENOUGH_MEMORY;

    table[free_slot].used = 1;
    table[free_slot].address = address;
    table[free_slot].mask = ipMask;
    table[free_slot].if_index = ifIndex;
    table[free_slot].context = next_context++;
    *nteContext = (void *)table[free_slot].context;
    *nteInstance = (void *)table[free_slot].context;
    return 0;
}

uint32_t DeleteIPAddress(uint32_t NTEContext)
{
    int i;

    for (i = 0; i < MAX_ADDRESSES; i++)
    {
        if (table[i].used && table[i].context == NTEContext)
        {
            table[i].used = 0;
            return 0;
        }
    }
    return ERROR_NOT_FOUND;
}
