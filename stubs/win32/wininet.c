/*
 * Stand-in for wininet.dll's InternetGetConnectedState, called by the main program (006
 * K700Utilities.CheckInternetConnectedState) under Mono on Linux, loaded as libwininet.so beside the
 * program. It reports this machine's state: connected through the LAN when a network interface other
 * than loopback is up and running with an address.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02
#define INTERNET_CONNECTION_OFFLINE 0x20

int InternetGetConnectedState(int *lpdwFlags, int dwReserved)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;
    (void)dwReserved;
    if (getifaddrs(&list) == 0) {
        for (ifa = list; ifa; ifa = ifa->ifa_next) {
            if (ifa->ifa_addr && (ifa->ifa_flags & IFF_UP) && (ifa->ifa_flags & IFF_RUNNING) &&
                !(ifa->ifa_flags & IFF_LOOPBACK)) {
                connected = 1;
                break;
            }
        }
        freeifaddrs(list);
    }
    if (lpdwFlags)
        *lpdwFlags = connected ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return connected;
}
