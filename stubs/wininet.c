/* Stand-in for wininet.dll off Windows (Mono loads it as libwininet.so):
   InternetCheckConnection resolves the URL's host and opens a TCP connection
   to its port, 80 unless the URL names one. */
#include <netdb.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

int InternetCheckConnection(const char *url, int flags, int reserved)
{
    char host[256];
    const char *port = "80";
    const char *start = strstr(url, "://");
    start = start ? start + 3 : url;
    size_t length = strcspn(start, "/?#");
    if (length == 0 || length >= sizeof host)
        return 0;
    memcpy(host, start, length);
    host[length] = '\0';
    char *colon = strchr(host, ':');
    if (colon)
    {
        *colon = '\0';
        port = colon + 1;
    }

    struct addrinfo hints = { 0 }, *addresses, *address;
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &addresses) != 0)
        return 0;
    int connected = 0;
    for (address = addresses; address && !connected; address = address->ai_next)
    {
        int fd = socket(address->ai_family, address->ai_socktype, address->ai_protocol);
        if (fd < 0)
            continue;
        connected = connect(fd, address->ai_addr, address->ai_addrlen) == 0;
        close(fd);
    }
    freeaddrinfo(addresses);
    return connected;
}
