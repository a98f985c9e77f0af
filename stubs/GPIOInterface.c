/*
 * Stand-in for GPIOInterface.dll, the controller board's GPIO driver, as libGPIOInterface.so.
 * Pins are numbered as the driver does (port A 0-31, B 32-63, ... E 128-159). Outputs keep the
 * level last set; an input reads its pull-up level (1) unless the file gpio-in in the folder
 * $SMARTHOUSE_DEVICES (default: the current folder) sets it, one "B30=0" a line.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define PIN_COUNT 160
#define IO_TYPE_INPUT 3

static char levels[PIN_COUNT];
static char types[PIN_COUNT];

static int input_level(uint32_t pin)
{
    char path[4096], port;
    unsigned number;
    int level, result = 1;
    const char *dir = getenv("SMARTHOUSE_DEVICES");
    FILE *f;
    snprintf(path, sizeof path, "%s/gpio-in", dir && *dir ? dir : ".");
    f = fopen(path, "r");
    if (!f)
        return result;
    while (fscanf(f, " %c%u=%d", &port, &number, &level) == 3)
        if ((uint32_t)((port & ~0x20) - 'A') * 32 + number == pin)
            result = level != 0;
    fclose(f);
    return result;
}

int GPIOInitialize(void)
{
    for (int i = 0; i < PIN_COUNT; i++)
        levels[i] = 1;
    return 1;
}

void GPIOClose(void)
{
}

int SetupPin(const char *name, uint32_t pin, uint32_t out_default, char attributes, char type)
{
    if (pin >= PIN_COUNT)
        return 0;
    types[pin] = type;
    levels[pin] = type == IO_TYPE_INPUT ? 1 : (char)(out_default != 0);
    return 1;
}

int SetValue(uint32_t pin, char value)
{
    if (pin >= PIN_COUNT)
        return 0;
    levels[pin] = value != 0;
    return 1;
}

int GetValue(uint32_t pin, char *value)
{
    if (pin >= PIN_COUNT)
        return 0;
    *value = (char)(types[pin] == IO_TYPE_INPUT ? input_level(pin) : levels[pin]);
    return 1;
}
