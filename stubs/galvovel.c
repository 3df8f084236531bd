/*
 * Stand-in for the USB/LAN CANopen adapter library GalvoVel.dll / GalvoVel_LAN.dll and the
 * BMS modules behind it; not the real device.
 *
 * One master (node 1) and N slaves (nodes 2..N+1) are kept in memory. Reads answer from each
 * node's state, writes change it. Every call answers at once whatever its timeout, except the
 * firmware download. Both DLL names map to this one file, so USB and LAN share one bus.
 *
 * Environment, read whenever a closed link is opened:
 *   GALVOVEL_SLAVES              number of slaves, 0..30 (default 2)
 *   GALVOVEL_FW                  firmware version at 0x2000:01, decimal or 0x hex (default 0x00020510)
 *   GALVOVEL_FLASH_MS            duration of the 0x1F50:01 download in ms (default 10000)
 *   GALVOVEL_REFUSE_MAINTENANCE  1: every request for state 11 answers 4 (CO_E_STATE)
 *   GALVOVEL_ALARM               "node:bit[,node:bit...]" alarm bits raised from the start
 *   GALVOVEL_ALARM_FILE          file of "node bit" lines: alarm bits raised while listed
 *   GALVOVEL_SILENT_FILE         file of node ids, one a line: nodes that do not answer;
 *                                a line "node index" (hex) silences only that object's reads
 * The two files are re-read on every call.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

/* Return codes, numbered as in src/CanOpen/ReturnCodes.cs */
enum {
    CO_OK = 0, CO_E_STATE = 4, CO_E_BUSY = 8, CO_E_NO_NETWORK = 11, CO_E_RANGE = 12,
    CO_E_NONEXIST_OBJECT = 22, CO_E_NONEXIST_SUBINDEX = 23, CO_E_NO_READ_PERM = 24,
    CO_E_NO_WRITE_PERM = 25, CO_E_VALUE_TO_HIGH = 26, CO_E_VALUE_TO_LOW = 27,
    CO_E_WRONG_SIZE = 28, CO_E_SDO_TIMEOUT = 39
};

/* ESS states, as in src/module_state.cs */
enum { ST_STARTUP = 1, ST_ACTIVE = 3, ST_STANDBY = 5, ST_DEEPSLEEP = 6, ST_ERROR = 9,
       ST_MAINTENANCE = 11 };

#define MAX_SLAVES    30
#define N_CELLS       16
#define N_PARAMS      16
#define N_RECORDS     64
#define REC_LONG      256         /* error record size from FW 131850 on */
#define REC_SHORT     217         /* error record size before that */
#define FW_LONG_REC   131850u
#define DIAG_SIZE     233
#define INV_SIZE      72
#define DEVICE_TYPE   0x00000191u
#define BOOT_FLAG     0x00010000u
#define PRODUCT_CODE  0x00B10001u
#define BL_VERSION    0x00010203u
#define HW_VERSION    0x00010100u
#define DESIGN_MAH    100000u
#define LOAD_SIGN     0x64616F6Cu /* "load" */

static const uint8_t hw_bytes[4] = { 1, 1, 1, 0 };   /* logic 1.1, power 1.0 */

/* The 0x6000 parameters; sub-index = position + 1 */
static const struct param {
    const char *name;
    uint8_t size, is_signed;
    int32_t def, min, max;
} params[N_PARAMS] = {
    { "INVERTER_CAN_BITRATE",           2, 0,  500,  125,   1000 },
    { "NO_INVERTER_IGNORE_TIME",        2, 0,   60,    0,   3600 },
    { "LOW_SOC_RELAY_ON",               1, 0,   20,    0,    100 },
    { "INVERTER_MODBUS_ADDRESS",        1, 0,    1,    1,    247 },
    { "MODBUS_INVERTER_TYPE",           1, 0,    0,    0,     10 },
    { "MODBUS_INVERTER_BAUDRATE",       4, 0, 9600, 1200, 115200 },
    { "RELAY1_FUNCTION",                1, 0,    0,    0,      8 },
    { "RELAY2_FUNCTION",                1, 0,    0,    0,      8 },
    { "HEATING_TEMPERATURE_SETPOINT",   1, 1,    5,  -20,     40 },
    { "COOLING_TEMPERATURE_SETPOINT",   1, 1,   35,    0,     60 },
    { "HEATING_TEMPERATURE_HYSTERESIS", 1, 0,    2,    1,     10 },
    { "COOLING_TEMPERATURE_HYSTERESIS", 1, 0,    2,    1,     10 },
    { "CELL_OVERVOLTAGE_LIMIT",         2, 0, 3650, 3000,   4200 },
    { "CELL_UNDERVOLTAGE_LIMIT",        2, 0, 2800, 2000,   3200 },
    { "MAX_CHARGE_CURRENT",             2, 0,  100,    0,    200 },
    { "MAX_DISCHARGE_CURRENT",          2, 0,  150,    0,    300 },
};
enum { P_INVERTER_TYPE = 4, P_CELL_OV = 12, P_CELL_UV = 13, P_MAX_CHG = 14, P_MAX_DSG = 15 };

/* Alarm names by bit, from error_meaning in src/CanOpen/Emcy.cs */
static const char *const alarm_names[] = {
    NULL, "Init failed", "Undervoltage cell", "Undervoltage pack discharge",
    "Undervoltage cell BQ", "Overvoltage cell", "Overvoltage pack", "Overvoltage cell BQ",
    "Overcurrent discharge 1", "Overcurrent discharge 2", "Overcurrent discharge BQ3",
    "Shortcircuit discharge BQ", "Overcurrent charge BQ", "BQ config registers error",
    "Charging FET", "Discharging FET", "Safety Periodic test", "BQ76940 Communication Fail",
    "BQ internal error", "Temperature difference", "Pack temperature sensor short/open",
    "Overtemperature FET", "Undertemperature discharge", "Overtemperature discharge",
    "HW UnderTemperature discharge (BQ)", "HW OverTemperature discharge (BQ)",
    "Overtemperature charge", "Undertemperature charge", "HW UnderTemperature charge (BQ)",
    "HW OverTemperature charge (BQ)", "Connection error - cells", "Init error (safety/HW)",
    "Precharge Error", "Battery insulation", "can communication error",
    "Parameters integrity", "Overtime charge",
};
#define N_ALARM_NAMES (int)(sizeof alarm_names / sizeof alarm_names[0])

struct node {
    uint8_t id;
    uint8_t state, requested;          /* 0x6001:01 and :02 */
    int bootloader;                    /* 0x1000 bit 16 */
    int erased, erase_polls, flashing;
    uint32_t flash_status;             /* 0x1F57:01: 0 idle, 1 erasing, 2 done */
    uint32_t fw, image_sum;            /* application version and checksum of the last image */
    int32_t param[N_PARAMS];
    char tab[17];                      /* 0x2000:09 */
    uint16_t outputs;                  /* 0x2200:02 */
    int fet_on;                        /* 0x2200:06 */
    uint16_t gauge_status, gauge_date; /* 0x2005:0D, :10 */
    int64_t clock_offset;              /* 0x25FC: node clock minus host clock, s */
    double boot_t;                     /* when the node last started, s since open */
    int lifetime_cleared;
    double lifetime_t0;                /* start of the 0x6004 time counters */
    uint64_t alarms_set, alarms_file, alarms_seen;
    uint32_t err_count[10];
    int log_len;
    uint8_t log[N_RECORDS][REC_LONG];  /* saved-error protocol, newest first */
};

/* Live measurements of one node, derived from time since open */
struct live {
    uint16_t cell[N_CELLS], balance;
    uint32_t sum_mv, pack_mv;
    int32_t current_ma;
    int16_t temp[9];                   /* CPU, FET1..3, T1..4, ESS in 0.1 degC */
    uint8_t soc, soh;
    uint32_t remaining, full_charge, full_available, energy_in, energy_out;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int link_open;
static int n_slaves = 2, refuse_maintenance;
static long flash_ms = 10000;
static const char *alarm_file, *silent_file;
static uint64_t silent_mask;
static struct { int id; unsigned index; } silent_objects[8];
static int n_silent_objects;
static struct timespec t_open;
static struct node nodes[MAX_SLAVES + 2];   /* indexed by node id */

/* ---------- helpers ---------- */

static uint8_t *put(uint8_t *p, uint64_t v, int bytes)
{
    while (bytes--) {
        *p++ = (uint8_t)v;
        v >>= 8;
    }
    return p;
}

static uint8_t *put_float(uint8_t *p, float f)
{
    uint32_t u;
    memcpy(&u, &f, sizeof u);
    return put(p, u, 4);
}

static uint32_t get_le(const uint8_t *p, uint32_t len)
{
    uint32_t v = 0;
    while (len--)
        v = v << 8 | p[len];
    return v;
}

static double elapsed(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (double)(ts.tv_sec - t_open.tv_sec) + (ts.tv_nsec - t_open.tv_nsec) / 1e9;
}

static uint32_t node_clock(const struct node *n)
{
    return (uint32_t)(time(NULL) + n->clock_offset);
}

static uint64_t alive_ms(const struct node *n)
{
    return (uint64_t)((elapsed() - n->boot_t) * 1000.0);
}

static struct node *node_of(int id)
{
    return (id >= 1 && id <= n_slaves + 1) ? &nodes[id] : NULL;
}

/* a "node index" line of the silent file makes only that object of the node silent */
static int is_silent_object(int id, unsigned index)
{
    int i;

    for (i = 0; i < n_silent_objects; i++)
        if (silent_objects[i].id == id && silent_objects[i].index == index)
            return 1;
    return 0;
}

static int is_silent(int id)
{
    return id < 64 && (silent_mask >> id & 1);
}

static const char *state_name(int s)
{
    static const char *const names[12] = { [1] = "STARTUP", [2] = "PREDISCHARGE", [3] = "ACTIVE",
        [5] = "STANDBY", [6] = "DEEPSLEEP", [9] = "ERROR", [11] = "MAINTENANCE" };
    return s >= 0 && s < 12 && names[s] ? names[s] : "?";
}

/* 0x6004:01..10; :0B..:10 are time counters that grow while the node runs */
static uint32_t lifetime_value(const struct node *n, int sub)
{
    static const int32_t init[10] = { -5, 41, 2950, 3650, 47200, 58400, 47100, 58300, 7000, 900 };
    uint32_t run = (uint32_t)(elapsed() - n->lifetime_t0);

    if (sub <= 10)
        return n->lifetime_cleared ? 0 : (uint32_t)init[sub - 1];
    return (n->lifetime_cleared ? 0 : 3600u * (uint32_t)(sub - 10)) + run;
}

/* Charge voltage for the inverter, 0.1 V: 16 cells at 200 mV below the overvoltage limit */
static uint16_t charge_voltage_dv(const struct node *n)
{
    return (uint16_t)(N_CELLS * (n->param[P_CELL_OV] - 200) / 100);
}

static void live_values(const struct node *n, struct live *v)
{
    double t = elapsed();
    int id = n->id, c;

    memset(v, 0, sizeof *v);
    if (!n->fet_on)
        v->current_ma = 0;
    else if (n->state == ST_ACTIVE)
        v->current_ma = (int32_t)(12000.0 * sin(t / 150.0 + id));
    else
        v->current_ma = -(int32_t)(200.0 + 50.0 * sin(t / 20.0 + id));

    double base = 3300.0 + 6.0 * sin(t / 90.0 + id) + v->current_ma / 2000.0;
    for (c = 0; c < N_CELLS; c++) {
        v->cell[c] = (uint16_t)(base + (c * 5 + id * 3) % 9 - 4);
        v->sum_mv += v->cell[c];
    }
    for (c = 0; c < N_CELLS; c++)
        if (v->cell[c] * N_CELLS > v->sum_mv)
            v->balance |= (uint16_t)(1u << c);
    v->pack_mv = n->fet_on ? v->sum_mv - 40 : 0;

    v->temp[0] = (int16_t)(310 + 15 * sin(t / 200.0 + id));
    for (c = 1; c <= 3; c++)
        v->temp[c] = (int16_t)(250 + 5 * c + abs(v->current_ma) / 200);
    for (c = 4; c <= 7; c++)
        v->temp[c] = (int16_t)(230 + id + 10 * sin(t / 300.0 + c));
    v->temp[8] = (int16_t)(210 + 5 * sin(t / 600.0));

    v->soc = (uint8_t)(60 + id % 20 + 5 * sin(t / 1800.0 + id));
    v->soh = (uint8_t)(97 - id % 3);
    v->full_charge = DESIGN_MAH / 100 * v->soh;
    v->full_available = v->full_charge - 1000;
    v->remaining = v->full_charge / 100 * v->soc;
    v->energy_in = 4000 + 100u * id + (uint32_t)(t / 600.0);
    v->energy_out = 3800 + 100u * id + (uint32_t)(t / 700.0);
}

/* ---------- saved-error protocol ---------- */

/* Error counter raised by each alarm bit: 0 other, 1 underVoltage, 2 overVoltage,
   3 overCurrentDSC, 4 overCurrentCHG, 5 periodicTest, 6 bq, 7 temperature, 8 temperatureDSC,
   9 temperatureCHG */
static const uint8_t counter_of_bit[30] = { 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 3, 4, 6, 0,
                                            0, 5, 6, 6, 7, 7, 7, 8, 8, 8, 8, 9, 9, 9, 9 };

/* Adds a record at the front (record 0 = newest); the oldest drops off after 64 */
static void log_event(struct node *n, uint8_t err_id, const char *name)
{
    struct live v;
    uint8_t *r = n->log[0], *p = r;
    int i;

    live_values(n, &v);
    memmove(n->log[1], n->log[0], (N_RECORDS - 1) * REC_LONG);
    memset(r, 0, REC_LONG);
    if (n->log_len < N_RECORDS)
        n->log_len++;

    p = put(put(put(p, node_clock(n), 4), alive_ms(n), 8), err_id, 1);
    memcpy(p, name, strnlen(name, 36));   /* name byte 36 is the safety reason: left 0 */
    p += 50;
    p = put(put(p, n->fw, 4), BL_VERSION, 4);
    for (i = 0; i < 4; i++)
        p = put(p, hw_bytes[i], 1);
    p = put(put(p, n->state, 2), v.balance, 2);
    for (i = 1; i <= 7; i++)                    /* fet1..3, pack1..4 */
        p = put(p, (uint64_t)v.temp[i], 2);
    p = put(p, (uint64_t)v.temp[0], 2);         /* cpu */
    p = put(put(p, (uint64_t)v.current_ma, 4), (uint64_t)v.current_ma, 4);   /* raw, actual */
    p = put(put(p, n->param[P_MAX_CHG] * 10, 2), n->param[P_MAX_DSG] * 10, 2);
    p = put(put(p, n->param[P_MAX_CHG] * 1000, 4), n->param[P_MAX_DSG] * 1000, 4);
    p = put(put(p, v.pack_mv, 2), 2500, 2);     /* adcPack, adcRef */
    p = put(put(p, v.sum_mv, 2), v.cell[0], 2); /* adcBat, adcCell1 */
    for (i = 0; i < N_CELLS; i++)
        p = put(p, v.cell[i], 2);
    p = put(put(p, v.sum_mv, 2), v.pack_mv, 2); /* bqAkku, bqPack */
    p = put(put(p, lifetime_value(n, 7), 2), lifetime_value(n, 8), 2);
    for (i = 0; i < 10; i++)
        p = put(p, n->err_count[i], 4);
    p = put(put(p, v.soc, 1), v.soh, 1);
    p = put(put(put(p, v.remaining, 4), v.full_charge, 4), DESIGN_MAH, 4);
    /* offset 217: extension of the 256-byte layout */
    for (i = 0; i < N_CELLS; i++)
        p = put(p, 15 + (i + n->id) % 6, 1);   /* cell resistance, mOhm */
    p = put(put(p, v.energy_in, 4), v.energy_out, 4);
    p = put(put(p, n->id & 0xF, 1), n->param[P_INVERTER_TYPE], 1);   /* DIP switch, inverter */
    p = put(put(p, n->id, 1), n_slaves + 1, 1);
    p = put(p, charge_voltage_dv(n), 2);
    put(put(p, 1, 1), n->gauge_status, 1);      /* reset reason: power on; gauge status */
}

static void set_state(struct node *n, uint8_t s)
{
    char name[40];

    if (s == n->state)
        return;
    snprintf(name, sizeof name, "State %s -> %s", state_name(n->state), state_name(s));
    n->state = s;
    log_event(n, 0, name);
}

/* Logs a record for every alarm bit that has come up since the last look */
static void update_alarms(struct node *n)
{
    uint64_t active = n->alarms_set | n->alarms_file;
    uint64_t raised = active & ~n->alarms_seen;
    char name[24];
    int bit;

    for (bit = 0; bit < 64; bit++) {
        if (!(raised >> bit & 1))
            continue;
        n->err_count[bit < 30 ? counter_of_bit[bit] : 0]++;
        if (bit < N_ALARM_NAMES && alarm_names[bit])
            log_event(n, (uint8_t)bit, alarm_names[bit]);
        else {
            snprintf(name, sizeof name, "Alarm bit %d", bit);
            log_event(n, (uint8_t)bit, name);
        }
    }
    n->alarms_seen = active;
}

/* Node start: application running in STANDBY */
static void power_up(struct node *n)
{
    n->bootloader = 0;
    n->boot_t = elapsed();
    n->state = ST_STARTUP;
    log_event(n, 0, "Startup");
    set_state(n, ST_STANDBY);
    n->requested = ST_STANDBY;
}

static void refresh_files(void)
{
    char line[128];
    unsigned index;
    int id, bit;
    FILE *f;

    silent_mask = 0;
    n_silent_objects = 0;
    if (silent_file && (f = fopen(silent_file, "r"))) {
        while (fgets(line, sizeof line, f)) {
            int fields = sscanf(line, "%d %x", &id, &index);
            if (fields == 2 && n_silent_objects < 8) {
                silent_objects[n_silent_objects].id = id;
                silent_objects[n_silent_objects++].index = index;
            } else if (fields == 1 && id > 0 && id < 64)
                silent_mask |= 1ull << id;
        }
        fclose(f);
    }
    if (!alarm_file)
        return;
    for (id = 1; id <= n_slaves + 1; id++)
        nodes[id].alarms_file = 0;
    if ((f = fopen(alarm_file, "r"))) {
        while (fgets(line, sizeof line, f))
            if (sscanf(line, "%d %d", &id, &bit) == 2 && node_of(id) && bit >= 0 && bit < 64)
                nodes[id].alarms_file |= 1ull << bit;
        fclose(f);
    }
    for (id = 1; id <= n_slaves + 1; id++)
        update_alarms(&nodes[id]);
}

static void init_nodes(void)
{
    const char *s;
    int id, bit, i;

    clock_gettime(CLOCK_MONOTONIC, &t_open);
    n_slaves = (s = getenv("GALVOVEL_SLAVES")) ? (atoi(s) < 0 ? 0 : atoi(s) > MAX_SLAVES ? MAX_SLAVES : atoi(s)) : 2;
    flash_ms = (s = getenv("GALVOVEL_FLASH_MS")) ? atol(s) : 10000;
    refuse_maintenance = (s = getenv("GALVOVEL_REFUSE_MAINTENANCE")) && atoi(s) == 1;
    alarm_file = getenv("GALVOVEL_ALARM_FILE");
    silent_file = getenv("GALVOVEL_SILENT_FILE");
    s = getenv("GALVOVEL_FW");
    uint32_t fw = s ? (uint32_t)strtoul(s, NULL, 0) : 0x00020510u;

    for (id = 1; id <= n_slaves + 1; id++) {
        struct node *n = &nodes[id];
        memset(n, 0, sizeof *n);
        n->id = (uint8_t)id;
        n->fw = fw;
        for (i = 0; i < N_PARAMS; i++)
            n->param[i] = params[i].def;
        snprintf(n->tab, sizeof n->tab, "TAB-SIM-%04d", id % 10000);
        n->outputs = 0x0005;
        n->fet_on = 1;
        n->gauge_status = 0x0001;
        n->gauge_date = 15 | 3 << 5 | (2024 - 1980) << 9;
        power_up(n);
    }
    for (s = getenv("GALVOVEL_ALARM"); s && sscanf(s, "%d:%d", &id, &bit) == 2; ) {
        if (node_of(id) && bit >= 0 && bit < 64)
            nodes[id].alarms_set |= 1ull << bit;
        s = strchr(s, ',');
        s = s ? s + 1 : NULL;
    }
    for (id = 1; id <= n_slaves + 1; id++)
        update_alarms(&nodes[id]);
}

/* ---------- domains ---------- */

static void build_diagnosis(struct node *n, uint8_t *b)
{
    struct live v;
    uint8_t *p = b;
    int i;

    live_values(n, &v);
    p = put(put(put(p, node_clock(n), 4), alive_ms(n), 8), n->id, 1);
    p = put(put(p, n->fw, 4), BL_VERSION, 4);
    for (i = 0; i < 4; i++)
        p = put(p, hw_bytes[i], 1);
    p = put(put(p, DESIGN_MAH, 4), n->state, 1);
    p = put(put(p, n->alarms_seen, 8), v.balance, 2);
    for (i = 0; i < N_CELLS; i++)
        p = put(p, v.cell[i], 2);
    p = put(put(p, v.sum_mv / 10, 2), v.pack_mv / 10, 2);
    p = put(p, n->fet_on ? (v.sum_mv - 20) / 10 : 0, 2);     /* FET voltage */
    p = put(put(p, 2500, 2), (uint64_t)v.current_ma, 4);      /* vref mV, current mA */
    p = put(put(p, n->param[P_MAX_DSG] * 10, 2), n->param[P_MAX_CHG] * 10, 2);
    for (i = 0; i < 9; i++)
        p = put(p, (uint64_t)v.temp[i], 2);
    p = put(put(put(p, v.soc, 1), v.soc, 1), v.soh, 1);      /* SOC, gauge SOC, SOH */
    p = put(put(put(p, v.remaining, 4), v.full_charge, 4), v.full_available, 4);
    p = put(p, 120 + n->id, 4);                 /* full charged cycles */
    for (i = 1; i <= 8; i++)                    /* temperature, cell, batt and pack min/max */
        p = put(p, lifetime_value(n, i), i <= 4 ? 2 : 4);
    p = put(p, lifetime_value(n, 9) * 10, 4);   /* discharge / charge current max, mA */
    p = put(p, lifetime_value(n, 10) * 10, 4);
    put(put(p, v.energy_in, 4), v.energy_out, 4);   /* offset 165..232 reserved */
}

/* Master-to-inverter block (node 1): summary over every module that answers */
static void build_inverter_block(const struct node *master, uint8_t *b)
{
    struct live v;
    int id, c, ok = 0, offline = 0, blocked = 0;
    double soc = 0, soh = 0, volt = 0, cur = 0, temp = 0;
    uint32_t chg = 0, dsg = 0, e_in = 0, e_out = 0;
    uint64_t alarms = 0;
    struct extreme { int value, cell, module; } vmin = { 0xFFFF, 0, 0 }, vmax = { 0, 0, 0 },
        tmin = { 0x7FFF, 0, 0 }, tmax = { -0x8000, 0, 0 };
    uint8_t *p = b;

    for (id = 1; id <= n_slaves + 1; id++) {
        const struct node *n = &nodes[id];
        if (is_silent(id) || n->bootloader) {
            offline++;
            continue;
        }
        live_values(n, &v);
        ok++;
        blocked += !n->fet_on;
        soc += v.soc;
        soh += v.soh;
        volt += v.sum_mv / 10.0;
        cur += v.current_ma / 10.0;
        chg += (uint32_t)n->param[P_MAX_CHG] * 10;
        dsg += (uint32_t)n->param[P_MAX_DSG] * 10;
        alarms |= n->alarms_seen;
        e_in += v.energy_in;
        e_out += v.energy_out;
        for (c = 0; c < N_CELLS; c++) {
            struct extreme e = { v.cell[c], c + 1, id };
            if (e.value < vmin.value) vmin = e;
            if (e.value > vmax.value) vmax = e;
        }
        for (c = 0; c < 4; c++) {                /* temperature sensors 1..4 */
            struct extreme e = { v.temp[4 + c], c + 1, id };
            temp += e.value / 4.0;
            if (e.value < tmin.value) tmin = e;
            if (e.value > tmax.value) tmax = e;
        }
    }
    if (ok == 0)
        vmin.value = tmin.value = tmax.value = 0;
    double div = ok ? ok : 1;

    p = put(put(put(p, charge_voltage_dv(master), 2), chg, 2), dsg, 2);
    p = put(p, N_CELLS * (master->param[P_CELL_UV] + 200) / 100, 2);
    p = put_float(put_float(p, (float)(soc / div)), (float)(soh / div));
    p = put(p, (uint16_t)(soc / div * 100), 2);
    p = put_float(p, (float)(volt / div));      /* V * 100 */
    p = put_float(p, (float)(cur / div));       /* A * 100 */
    p = put_float(p, (float)(temp / div));      /* degC * 10 */
    p = put(p, alarms, 8);
    p = put(put(put(put(p, ok, 2), blocked, 2), blocked, 2), offline, 2);
    for (c = 0; c < 4; c++) {
        const struct extreme *e = c == 0 ? &vmin : c == 1 ? &vmax : c == 2 ? &tmin : &tmax;
        p = put(put(put(p, (uint64_t)e->value, 2), (uint64_t)e->cell, 1), (uint64_t)e->module, 1);
    }
    p = put(put(p, e_in, 4), e_out, 4);
    put(p, (uint32_t)ok * (DESIGN_MAH / 100), 2);   /* installed capacity, 0.1 Ah */
}

static int read_domain(struct node *n, uint8_t sub, uint8_t *buf, uint32_t size)
{
    static uint8_t block[N_RECORDS * REC_LONG];
    uint32_t len, rs, i;

    memset(block, 0, sizeof block);
    if (sub == 1)
        return CO_E_NO_READ_PERM;
    if (n->bootloader || (sub != 3 && sub != 4 && sub != 6) || (sub == 6 && n->id != 1))
        return CO_E_NONEXIST_SUBINDEX;
    if (sub == 3) {
        build_diagnosis(n, block);
        len = DIAG_SIZE;
    } else if (sub == 6) {
        build_inverter_block(n, block);
        len = INV_SIZE;
    } else {
        rs = n->fw >= FW_LONG_REC ? REC_LONG : REC_SHORT;
        for (i = 0; i < N_RECORDS; i++)
            memcpy(block + i * rs, n->log[i], rs);   /* unused slots are all zero */
        len = N_RECORDS * rs;
    }
    if (size)
        memcpy(buf, block, len < size ? len : size);
    return CO_OK;
}

/* 0x1F50:01: the image is read, flashing takes GALVOVEL_FLASH_MS, then the application
   starts with the version found in the image trailer (bytes len-8..len-5). */
static int flash_download(struct node *n, const uint8_t *img, uint32_t len)
{
    struct timespec ts = { flash_ms / 1000, flash_ms % 1000 * 1000000L };
    uint32_t sum = 0, i;

    if (!n->bootloader || !n->erased)
        return CO_E_STATE;
    if (!img || len < 8)
        return CO_E_WRONG_SIZE;
    for (i = 0; i < len; i++)
        sum += img[i];
    uint32_t new_fw = get_le(img + len - 8, 4);

    n->flashing = 1;                     /* other calls to this node answer CO_E_BUSY */
    pthread_mutex_unlock(&lock);
    while (nanosleep(&ts, &ts) == -1 && errno == EINTR)
        ;
    pthread_mutex_lock(&lock);
    n->flashing = 0;
    n->image_sum = sum;
    n->fw = new_fw;
    n->erased = 0;
    n->flash_status = 2;
    power_up(n);
    return CO_OK;
}

/* ---------- object dictionary ---------- */

static int in_bootloader(uint16_t index)
{
    return index == 0x1000 || index == 0x1018 || index == 0x1F50 || index == 0x1F51 ||
           index == 0x1F57 || index == 0x2000;
}

static int od_read(struct node *n, uint16_t index, uint8_t sub, uint8_t *buf, uint32_t size)
{
    uint8_t val[32] = { 0 };
    uint32_t len = 4;
    uint64_t u = 0;
    int text = 0;

    if (n->bootloader && !in_bootloader(index))
        return CO_E_NONEXIST_OBJECT;
    switch (index) {
    case 0x1000:
        if (sub != 0) return CO_E_NONEXIST_SUBINDEX;
        u = DEVICE_TYPE | (n->bootloader ? BOOT_FLAG : 0);
        break;
    case 0x1011:
        if (sub != 1) return CO_E_NONEXIST_SUBINDEX;
        u = 1;                                   /* parameters can be restored on command */
        break;
    case 0x1018:
        if (sub == 2) u = PRODUCT_CODE;
        else if (sub == 4) u = 20240100u + n->id;
        else return CO_E_NONEXIST_SUBINDEX;
        break;
    case 0x1F50:
        return read_domain(n, sub, buf, size);
    case 0x1F51:
        if (sub == 4 || sub == 5) return CO_E_NO_READ_PERM;
        if (sub != 1) return CO_E_NONEXIST_SUBINDEX;
        u = n->bootloader ? 0 : 1;               /* program stopped / started */
        len = 1;
        break;
    case 0x1F57:
        if (sub != 1) return CO_E_NONEXIST_SUBINDEX;
        if (n->flash_status == 1 && ++n->erase_polls > 2)
            n->flash_status = 2;
        u = n->flash_status;
        break;
    case 0x2000:
        text = 1;
        if (sub == 7) {
            static const uint8_t uid[10] = { 0x31, 0, 0x42, 0, 0x0A, 0x51, '6', '3', '8', '7' };
            memcpy(val, uid, sizeof uid);
            val[10] = (uint8_t)('0' + n->id / 10 % 10);
            val[11] = (uint8_t)('0' + n->id % 10);
            len = 12;
        } else if (sub == 8)
            len = (uint32_t)snprintf((char *)val, sizeof val, "DMC%013u", 4200u + n->id);
        else if (sub == 9)
            len = (uint32_t)strlen(strcpy((char *)val, n->tab));
        else {
            text = 0;
            if (sub == 1) u = n->erased ? 0xFFFFFFFFu : n->fw;
            else if (sub == 2) u = BL_VERSION;
            else if (sub == 3) u = HW_VERSION;
            else return CO_E_NONEXIST_SUBINDEX;
        }
        break;
    case 0x2001:
        if (n->id != 1) return CO_E_NONEXIST_OBJECT;
        if (sub != 1) return CO_E_NONEXIST_SUBINDEX;
        u = (uint64_t)n_slaves;
        len = 1;
        break;
    case 0x2005:
        if (sub == 0x0C) return CO_E_NO_READ_PERM;
        if (sub == 0x0D) { u = n->gauge_status; len = 2; }
        else if (sub == 0x0F) { u = n->gauge_status & 1; len = 1; }
        else if (sub == 0x10) { u = n->gauge_date; len = 2; }
        else return CO_E_NONEXIST_SUBINDEX;
        break;
    case 0x2200:
        len = 2;
        if (sub == 2) u = n->outputs;
        else if (sub == 3) u = 0x0205 | (n->id & 0xF) << 5;
        else if (sub == 4) u = 1234;
        else if (sub == 5) u = 1180;
        else if (sub == 8) u = 4000;
        else if (sub == 6) return CO_E_NO_READ_PERM;
        else return CO_E_NONEXIST_SUBINDEX;
        break;
    case 0x2201:
        if (sub != 3) return CO_E_NONEXIST_SUBINDEX;
        u = 0;                                   /* safety state: safe */
        len = 2;
        break;
    case 0x25FC:
        if (sub != 0) return CO_E_NONEXIST_SUBINDEX;
        u = node_clock(n);
        break;
    case 0x6000:
        if (sub == 0) { u = N_PARAMS; len = 1; }
        else if (sub <= N_PARAMS) { u = (uint64_t)n->param[sub - 1]; len = params[sub - 1].size; }
        else return CO_E_NONEXIST_SUBINDEX;
        break;
    case 0x6001:
        if (sub == 1) u = n->state;
        else if (sub == 2) u = n->requested;
        else return CO_E_NONEXIST_SUBINDEX;
        len = 1;
        break;
    case 0x6004:
        if (sub < 1 || sub > 16) return CO_E_NONEXIST_SUBINDEX;
        u = lifetime_value(n, sub);
        len = sub <= 10 ? 2 : 4;
        break;
    default:
        return CO_E_NONEXIST_OBJECT;
    }
    if (!text)
        put(val, u, (int)len);
    if (size)
        memcpy(buf, val, len < size ? len : size);
    return CO_OK;
}

static int request_state(struct node *n, uint32_t want)
{
    static const struct { uint8_t from, to[3]; } moves[] = {
        { ST_STANDBY,     { ST_ACTIVE, ST_DEEPSLEEP, ST_MAINTENANCE } },
        { ST_ACTIVE,      { ST_STANDBY, ST_MAINTENANCE } },
        { ST_MAINTENANCE, { ST_STANDBY, ST_ACTIVE } },
        { ST_ERROR,       { ST_MAINTENANCE, ST_STANDBY } },
        { ST_DEEPSLEEP,   { ST_STANDBY } },
    };
    int ok = want == n->state;
    size_t i, j;

    if (want == ST_MAINTENANCE && refuse_maintenance)
        return CO_E_STATE;
    for (i = 0; i < sizeof moves / sizeof moves[0]; i++)
        for (j = 0; j < 3; j++)
            if (moves[i].from == n->state && want != 0 && moves[i].to[j] == want)
                ok = 1;
    if (!ok)
        return CO_E_STATE;
    n->requested = (uint8_t)want;
    set_state(n, (uint8_t)want);
    return CO_OK;
}

static int write_param(struct node *n, int i, const uint8_t *data, uint32_t len)
{
    const struct param *pm = &params[i];
    int64_t v;

    if (n->state != ST_MAINTENANCE)
        return CO_E_NO_WRITE_PERM;
    if (!data || len == 0 || len > 4)
        return CO_E_WRONG_SIZE;
    v = get_le(data, len);
    if (pm->is_signed && (v >> (8 * len - 1) & 1))
        v -= (int64_t)1 << (8 * len);            /* sign-extend from the length written */
    if (v > pm->max) return CO_E_VALUE_TO_HIGH;
    if (v < pm->min) return CO_E_VALUE_TO_LOW;
    n->param[i] = (int32_t)v;
    return CO_OK;
}

/* Writable numeric objects; key = index << 8 | sub */
static int write_number(struct node *n, uint32_t key, uint32_t len, uint32_t v)
{
    struct tm tm;
    time_t now;
    int i;

    switch (key) {
    case 0x101101:                               /* restore default parameters */
        if (v != LOAD_SIGN) return CO_E_RANGE;
        if (n->state != ST_MAINTENANCE) return CO_E_STATE;
        for (i = 0; i < N_PARAMS; i++)
            n->param[i] = params[i].def;
        return CO_OK;
    case 0x1F5101:                               /* program control */
        if (v == 0)
            n->bootloader = 1;
        else if (v == 1) {
            if (n->erased) return CO_E_STATE;
            if (n->bootloader) power_up(n);
        } else if (v == 3) {
            n->bootloader = 1;
            n->erased = 1;
            n->erase_polls = 0;
            n->flash_status = 1;
        } else
            return CO_E_RANGE;
        return CO_OK;
    case 0x1F5104:                               /* clear the saved-error protocol */
        if (v != 255) return CO_E_RANGE;
        memset(n->log, 0, sizeof n->log);
        n->log_len = 0;
        return CO_OK;
    case 0x1F5105:
        if (v == 254) {                          /* lifetime erase */
            n->lifetime_cleared = 1;
            n->lifetime_t0 = elapsed();
        } else if (v == 255) {                   /* clear permanent errors */
            n->alarms_set = 0;
            n->alarms_seen = n->alarms_file;
        } else
            return CO_E_RANGE;
        return CO_OK;
    case 0x20050C:                               /* gauge reset: configured today */
        now = (time_t)node_clock(n);
        gmtime_r(&now, &tm);
        n->gauge_date = (uint16_t)(tm.tm_mday | (tm.tm_mon + 1) << 5 | (tm.tm_year + 1900 - 1980) << 9);
        n->gauge_status |= 1;
        return CO_OK;
    case 0x20050F:                               /* gauge enable */
        if (v > 1) return CO_E_RANGE;
        n->gauge_status = (uint16_t)((n->gauge_status & ~1u) | v);
        return CO_OK;
    case 0x220002:                               /* outputs; a u8 write sets the low byte */
        n->outputs = (uint16_t)(len == 1 ? (n->outputs & 0xFF00) | v : v);
        return CO_OK;
    case 0x220006:                               /* FET on / off */
        if (v > 1) return CO_E_RANGE;
        n->fet_on = (int)v;
        return CO_OK;
    case 0x25FC00:                               /* set the node clock, unix seconds */
        n->clock_offset = (int64_t)v - (int64_t)time(NULL);
        return CO_OK;
    default:                                     /* 0x600102 */
        return request_state(n, v);
    }
}

static int od_write(struct node *n, uint16_t index, uint8_t sub, const uint8_t *data, uint32_t len)
{
    uint32_t key = (uint32_t)index << 8 | sub;
    int rc;

    if (n->bootloader && !in_bootloader(index))
        return CO_E_NONEXIST_OBJECT;
    switch (key) {
    case 0x1F5001:
        return flash_download(n, data, len);
    case 0x200009:                               /* TAB serial number, up to 16 characters */
        if (!data || len == 0 || len > 16) return CO_E_WRONG_SIZE;
        memcpy(n->tab, data, len);
        n->tab[len] = 0;
        return CO_OK;
    case 0x101101: case 0x1F5101: case 0x1F5104: case 0x1F5105: case 0x20050C:
    case 0x20050F: case 0x220002: case 0x220006: case 0x25FC00: case 0x600102:
        if (!data || len == 0 || len > 4) return CO_E_WRONG_SIZE;
        return write_number(n, key, len, get_le(data, len));
    }
    if (index == 0x6000 && sub >= 1 && sub <= N_PARAMS)
        return write_param(n, sub - 1, data, len);
    if (index == 0x1F50 || index == 0x1F57)      /* no side effects for these probes */
        return (index == 0x1F50 && (sub == 3 || sub == 4 || (sub == 6 && n->id == 1))) ||
               (index == 0x1F57 && sub == 1) ? CO_E_NO_WRITE_PERM : CO_E_NONEXIST_SUBINDEX;
    rc = od_read(n, index, sub, NULL, 0);        /* exists but is not writable? */
    return rc == CO_OK ? CO_E_NO_WRITE_PERM : rc;
}

/* ---------- exported entry points ---------- */

/* Takes the lock (the caller releases it) and finds the addressed node */
static int enter(uint8_t id, struct node **out)
{
    pthread_mutex_lock(&lock);
    if (!link_open)
        return CO_E_NO_NETWORK;
    refresh_files();
    *out = node_of(id);
    if (!*out || is_silent(id))
        return CO_E_SDO_TIMEOUT;
    return (*out)->flashing ? CO_E_BUSY : CO_OK;
}

/* USB form takes a port number; the LAN form has none. Either one opens the link. Opening a
   closed link powers the simulated bus up anew, from the environment of that moment. */
EXPORT uint8_t open_connection(uint16_t port)
{
    (void)port;
    pthread_mutex_lock(&lock);
    if (!link_open)
        init_nodes();
    link_open = 1;
    pthread_mutex_unlock(&lock);
    return CO_OK;
}

EXPORT void close_connection(void)
{
    pthread_mutex_lock(&lock);
    link_open = 0;
    pthread_mutex_unlock(&lock);
}

EXPORT int32_t CppreadSdoReq(uint8_t id, uint16_t index, uint8_t sub, uint8_t *buf,
                             uint32_t size, uint32_t timeout)
{
    struct node *n;
    int rc = enter(id, &n);

    (void)timeout;
    if (rc == CO_OK)
        rc = is_silent_object(id, index) ? CO_E_SDO_TIMEOUT : od_read(n, index, sub, buf, buf ? size : 0);
    pthread_mutex_unlock(&lock);
    return rc;
}

EXPORT int32_t CppWriteSdoReq(uint8_t id, uint16_t index, uint8_t sub, uint8_t *buf,
                              uint32_t len, uint32_t timeout)
{
    struct node *n;
    int rc = enter(id, &n);

    (void)timeout;
    if (rc == CO_OK)
        rc = od_write(n, index, sub, buf, len);
    pthread_mutex_unlock(&lock);
    return rc;
}

EXPORT int32_t CppWriteSdoReq_seg(uint8_t id, uint16_t index, uint8_t sub, uint8_t *buf,
                                  uint32_t len, uint32_t timeout)
{
    return CppWriteSdoReq(id, index, sub, buf, len, timeout);
}

EXPORT int32_t CppWriteSdoReqDomain(uint8_t id, uint16_t index, uint8_t sub, uint8_t *buf,
                                    uint32_t len, uint32_t timeout, uint32_t *transferred)
{
    int32_t rc = CppWriteSdoReq(id, index, sub, buf, len, timeout);

    if (transferred)
        *transferred = rc == CO_OK ? len : 0;
    return rc;
}

/* Node reset: restarts the application, unless the flash holds none */
EXPORT int32_t CppResetNodeReq(uint8_t id)
{
    struct node *n;
    int rc = enter(id, &n);

    if (rc == CO_OK && !n->erased)
        power_up(n);
    pthread_mutex_unlock(&lock);
    return rc;
}
