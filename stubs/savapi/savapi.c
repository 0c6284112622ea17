/*
 * Stand-in for the native scanning engine library that Dalrotia.SavapiNET.NativeMethods
 * P/Invokes (built by the Dalrotia.SavapiNET build with gcc into libsavapi.so next to the
 * assembly). It keeps engine instances, their registered callbacks and option strings, the
 * abort signal and the engine reload for real. Scanning reads the file and reports through the
 * registered callbacks with one plain detection rule: a file holding the EICAR test string is
 * infected, every other file is clean.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Status codes, in the order of the C# Status enum. */
enum {
	STATUS_SUCCESS,
	STATUS_INVALID_PARAMETER,
	STATUS_BUFFER_TOO_SMALL,
	STATUS_FILE_ACCESS_ERROR,
	STATUS_SCAN_ABORTED,
	STATUS_INSTANCES_ALIVE,
	STATUS_OUT_OF_MEMORY
};

/* Callback types, in the order of the C# CallbackTypes enum. */
enum {
	CB_FILE_STATUS, CB_ERROR, CB_PRE_SCAN, CB_ARCHIVE_OPEN, CB_PROGRESS,
	CB_CONTENT, CB_SCAN_DETAILS, CB_ON_ACCESS_FILE_RESULT, CB_APC_SCAN, CB_COUNT
};

#define SIGNAL_ABORT_SCAN 0
#define OPTION_ARCHIVE_SCAN 1
#define OPTION_COUNT 2
#define ERROR_CATEGORY_FILE_ACCESS 1
#define ERROR_LEVEL_ERROR 0
#define CHUNK_SIZE 65536

/* Laid out exactly like the C# CallbackData struct. */
typedef struct {
	const char *file_name;  /* UTF-8 path of the scanned file */
	const char *text;       /* malware name, error message, content or archive type, engine name */
	long long size;         /* bytes read so far (progress), bytes scanned (details) */
	int type;               /* the callback type */
	int code;               /* file status: 1 infected, 0 clean; error: category; progress: percent;
	                           details: engine generation */
	int level;              /* error level */
} callback_data;

typedef int (*callback)(callback_data *data);

typedef struct {
	callback callbacks[CB_COUNT];
	char *options[OPTION_COUNT];
	volatile int abort_scan;
} instance;

static const char eicar[] =
	"X5O!P%@AP[4\\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";

static pthread_mutex_t engine_lock = PTHREAD_MUTEX_INITIALIZER;
static int live_instances;
static int engine_generation = 1;

int SAVAPI_create_instance(const void *init, instance **out)
{
	if (!init || !out)
		return STATUS_INVALID_PARAMETER;
	instance *inst = calloc(1, sizeof(instance));
	if (!inst)
		return STATUS_OUT_OF_MEMORY;
	pthread_mutex_lock(&engine_lock);
	live_instances++;
	pthread_mutex_unlock(&engine_lock);
	*out = inst;
	return STATUS_SUCCESS;
}

int SAVAPI_release_instance(instance **inst)
{
	if (!inst || !*inst)
		return STATUS_INVALID_PARAMETER;
	for (int i = 0; i < OPTION_COUNT; i++)
		free((*inst)->options[i]);
	free(*inst);
	*inst = NULL;
	pthread_mutex_lock(&engine_lock);
	live_instances--;
	pthread_mutex_unlock(&engine_lock);
	return STATUS_SUCCESS;
}

/* The engine and its definitions can only be swapped while no instance uses them. */
int SAVAPI_reload_engine(void)
{
	int status = STATUS_SUCCESS;
	pthread_mutex_lock(&engine_lock);
	if (live_instances > 0)
		status = STATUS_INSTANCES_ALIVE;
	else
		engine_generation++;
	pthread_mutex_unlock(&engine_lock);
	return status;
}

int SAVAPI_register_callback(instance *inst, int type, callback cb)
{
	if (!inst || type < 0 || type >= CB_COUNT || !cb)
		return STATUS_INVALID_PARAMETER;
	inst->callbacks[type] = cb;
	return STATUS_SUCCESS;
}

int SAVAPI_unregister_callback(instance *inst, int type, callback cb)
{
	if (!inst || type < 0 || type >= CB_COUNT || inst->callbacks[type] != cb)
		return STATUS_INVALID_PARAMETER;
	inst->callbacks[type] = NULL;
	return STATUS_SUCCESS;
}

int SAVAPI_set_string(instance *inst, int option, const char *value)
{
	if (!inst || option < 1 || option >= OPTION_COUNT || !value)
		return STATUS_INVALID_PARAMETER;
	char *copy = strdup(value);
	if (!copy)
		return STATUS_OUT_OF_MEMORY;
	free(inst->options[option]);
	inst->options[option] = copy;
	return STATUS_SUCCESS;
}

/* Copies the option into buffer; when it does not fit, size tells the bytes needed. */
int SAVAPI_get_string(instance *inst, int option, char *buffer, unsigned int *size)
{
	if (!inst || option < 1 || option >= OPTION_COUNT || !size)
		return STATUS_INVALID_PARAMETER;
	const char *value = inst->options[option] ? inst->options[option] : "";
	unsigned int needed = (unsigned int)strlen(value) + 1;
	if (!buffer || *size < needed) {
		*size = needed;
		return STATUS_BUFFER_TOO_SMALL;
	}
	memcpy(buffer, value, needed);
	*size = needed;
	return STATUS_SUCCESS;
}

int SAVAPI_send_signal(instance *inst, int signal, void *data)
{
	if (!inst || !data || signal != SIGNAL_ABORT_SCAN)
		return STATUS_INVALID_PARAMETER;
	inst->abort_scan = 1;
	return STATUS_SUCCESS;
}

static int report(instance *inst, int type, const char *file_name, const char *text,
		  long long size, int code, int level)
{
	callback cb = inst->callbacks[type];
	if (!cb)
		return 0;
	callback_data data = { file_name, text, size, type, code, level };
	return cb(&data);
}

int SAVAPI_scan(instance *inst, const char *file_name)
{
	if (!inst || !file_name)
		return STATUS_INVALID_PARAMETER;
	inst->abort_scan = 0;

	/* A handler that cancels the pre-scan skips the file. */
	if (report(inst, CB_PRE_SCAN, file_name, NULL, 0, 0, 0))
		return STATUS_SUCCESS;

	FILE *file = fopen(file_name, "rb");
	if (!file) {
		report(inst, CB_ERROR, file_name, strerror(errno), 0, ERROR_CATEGORY_FILE_ACCESS,
		       ERROR_LEVEL_ERROR);
		return STATUS_FILE_ACCESS_ERROR;
	}
	fseek(file, 0, SEEK_END);
	long long total = ftell(file);
	rewind(file);

	/* The window keeps the tail of the previous chunk, so a string across two chunks is found. */
	const size_t keep = sizeof(eicar) - 2;
	char *window = malloc(CHUNK_SIZE + keep);
	if (!window) {
		fclose(file);
		return STATUS_OUT_OF_MEMORY;
	}
	size_t held = fread(window, 1, CHUNK_SIZE, file);
	int archive = held >= 4 && memcmp(window, "PK\3\4", 4) == 0;
	report(inst, CB_CONTENT, file_name, archive ? "ZIP" : "DATA", total, 0, 0);

	/* An archive is looked into unless the archive option is "0" or a handler cancels it. */
	int look_inside = !archive || !inst->options[OPTION_ARCHIVE_SCAN] ||
			  strcmp(inst->options[OPTION_ARCHIVE_SCAN], "0") != 0;
	if (archive && look_inside && report(inst, CB_ARCHIVE_OPEN, file_name, "ZIP", total, 0, 0))
		look_inside = 0;

	int infected = 0, status = STATUS_SUCCESS;
	long long done = held;
	while (look_inside && held > 0) {
		if (inst->abort_scan) {
			status = STATUS_SCAN_ABORTED;
			break;
		}
		if (memmem(window, held, eicar, sizeof(eicar) - 1))
			infected = 1;
		report(inst, CB_PROGRESS, file_name, NULL, done, total > 0 ? (int)(done * 100 / total) : 100, 0);
		if (infected || done >= total)
			break;
		size_t tail = held < keep ? held : keep;
		memmove(window, window + held - tail, tail);
		size_t got = fread(window + tail, 1, CHUNK_SIZE, file);
		if (got == 0)
			break;
		held = tail + got;
		done += got;
	}
	fclose(file);
	free(window);
	if (status != STATUS_SUCCESS)
		return status;

	pthread_mutex_lock(&engine_lock);
	int generation = engine_generation;
	pthread_mutex_unlock(&engine_lock);
	report(inst, CB_SCAN_DETAILS, file_name, "savapi stand-in", look_inside ? done : 0, generation, 0);
	report(inst, CB_FILE_STATUS, file_name, infected ? "Eicar-Test-Signature" : NULL, done, infected, 0);
	return STATUS_SUCCESS;
}
