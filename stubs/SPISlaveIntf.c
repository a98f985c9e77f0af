/*
 * Stand-in for SPISlaveIntf.dll and the Dupline micro behind it, as libSPISlaveIntf.so.
 * The micro scans the Dupline buses at the real rate for the channel count the controller sends
 * ((976 * channels + 8300) us a scan) and swaps one 70-byte frame with the controller each scan:
 * bytes 0-63 are 4 buses x 16 groups (A-P) x 8 channels (bit 0x80 is channel 1), 64-67 status,
 * 68-69 the two's complement of the 16-bit byte sum. After each frame it signals the named event
 * "SpiSlaveRxDataReady" (coredll stand-in).
 * The bus itself is two text files in the folder $SMARTHOUSE_DEVICES (default: the current folder):
 *   dupline-in   input channels that are on, read every scan, e.g. "0:A1 1:C4" (bus:group+channel,
 *                bus 0 may be left out);
 *   dupline-out  output channels the controller has switched on, same form one a line, written
 *                when they change.
 */
#include <ctype.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define FRAME 70
#define BUS_BYTES 64

void *CreateEvent(void *attributes, int manual_reset, int initial_state, const char *name);
int SetEvent(void *handle);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t micro;
static volatile int running;
static uint8_t rx_frame[FRAME];     /* micro -> controller */
static uint8_t tx_frame[FRAME];     /* controller -> micro, sent with the next scan */
static int rx_unread, tx_valid;
static uint32_t hw_overruns, sw_overruns;
static uint8_t outputs[BUS_BYTES];
static int outputs_written;

static const char *device_dir(void)
{
    const char *dir = getenv("SMARTHOUSE_DEVICES");
    return dir && *dir ? dir : ".";
}

static void add_checksum(uint8_t *frame)
{
    uint16_t sum = 0;
    for (int i = 0; i < 68; i++)
        sum += frame[i];
    sum = (uint16_t)(~sum + 1);
    frame[68] = (uint8_t)(sum >> 8);
    frame[69] = (uint8_t)sum;
}

static int checksum_ok(const uint8_t *frame)
{
    uint16_t sum = 0;
    for (int i = 0; i < 68; i++)
        sum += frame[i];
    return (uint16_t)(sum + ((frame[68] << 8) | frame[69])) == 0;
}

static void read_inputs(uint8_t *bus)
{
    char path[4096], token[32];
    FILE *f;
    memset(bus, 0, BUS_BYTES);
    snprintf(path, sizeof path, "%s/dupline-in", device_dir());
    f = fopen(path, "r");
    if (!f)
        return;
    while (fscanf(f, " %31[^ \t\r\n,]%*[ \t\r\n,]", token) == 1) {
        unsigned busno = 0, channel;
        char group;
        const char *address = strchr(token, ':') ? strchr(token, ':') + 1 : token;
        if (address != token)
            busno = (unsigned)atoi(token);
        if (sscanf(address, "%c%u", &group, &channel) != 2)
            continue;
        group = (char)toupper((unsigned char)group);
        if (busno < 4 && group >= 'A' && group <= 'P' && channel >= 1 && channel <= 8)
            bus[busno * 16 + (group - 'A')] |= (uint8_t)(0x80 >> (channel - 1));
    }
    fclose(f);
}

static void write_outputs(const uint8_t *bus)
{
    char path[4096], temp[4096];
    FILE *f;
    snprintf(path, sizeof path, "%s/dupline-out", device_dir());
    snprintf(temp, sizeof temp, "%s/dupline-out.tmp", device_dir());
    f = fopen(temp, "w");
    if (!f)
        return;
    for (int i = 0; i < BUS_BYTES; i++)
        for (int bit = 0; bit < 8; bit++)
            if (bus[i] & (0x80 >> bit))
                fprintf(f, "%d:%c%d\n", i / 16, 'A' + i % 16, bit + 1);
    fclose(f);
    rename(temp, path);
}

static void *micro_main(void *unused)
{
    void *ready = CreateEvent(NULL, 0, 0, "SpiSlaveRxDataReady");
    while (running) {
        uint8_t frame[FRAME] = {0};
        unsigned channels;
        struct timespec pause;

        /* the frame the controller queued goes out on the bus */
        pthread_mutex_lock(&lock);
        if (tx_valid && checksum_ok(tx_frame) && (memcmp(outputs, tx_frame, BUS_BYTES) != 0 || !outputs_written)) {
            memcpy(outputs, tx_frame, BUS_BYTES);
            outputs_written = 1;
            write_outputs(outputs);
        }
        channels = tx_valid && tx_frame[66] >= 16 && tx_frame[66] <= 128 ? tx_frame[66] : 128;
        pthread_mutex_unlock(&lock);

        /* the inputs read in this scan come back to the controller */
        read_inputs(frame);
        frame[66] = 0x01;
        add_checksum(frame);
        pthread_mutex_lock(&lock);
        if (rx_unread)
            sw_overruns++;
        memcpy(rx_frame, frame, FRAME);
        rx_unread = 1;
        pthread_mutex_unlock(&lock);
        SetEvent(ready);

        pause.tv_sec = 0;
        pause.tv_nsec = (long)(976L * channels + 8300L) * 1000L;
        nanosleep(&pause, NULL);
    }
    return NULL;
}

int SPISlaveInit(void)
{
    pthread_mutex_lock(&lock);
    if (!running) {
        running = 1;
        if (pthread_create(&micro, NULL, micro_main, NULL) != 0)
            running = 0;
    }
    pthread_mutex_unlock(&lock);
    return running;
}

void SPISlaveClose(void)
{
    pthread_mutex_lock(&lock);
    if (!running) {
        pthread_mutex_unlock(&lock);
        return;
    }
    running = 0;
    pthread_mutex_unlock(&lock);
    pthread_join(micro, NULL);
}

int SPISlaveConfigure(uint16_t exchange_bits, uint8_t tx_if_no_new_data)
{
    return exchange_bits == FRAME * 8;
}

int SPISlaveTxForNextTransfer(const uint8_t *data)
{
    pthread_mutex_lock(&lock);
    memcpy(tx_frame, data, FRAME);
    tx_valid = 1;
    pthread_mutex_unlock(&lock);
    return 1;
}

int SPISlaveGetRxData(uint8_t *data)
{
    int had_frame;
    pthread_mutex_lock(&lock);
    had_frame = rx_unread;
    memcpy(data, rx_frame, FRAME);
    rx_unread = 0;
    pthread_mutex_unlock(&lock);
    return had_frame;
}

int SPISlaveExchange(const uint8_t *in_data, uint8_t *out_data)
{
    SPISlaveTxForNextTransfer(in_data);
    return SPISlaveGetRxData(out_data);
}

int SPISlaveGetErrorCounters(uint32_t *hw_rx_overrun, uint32_t *sw_rx_overrun)
{
    pthread_mutex_lock(&lock);
    *hw_rx_overrun = hw_overruns;
    *sw_rx_overrun = sw_overruns;
    pthread_mutex_unlock(&lock);
    return 1;
}
