/* Stand-in for the kernel32/user32 calls of src/Win32/Win32.cs under Mono on Linux
 * (mapped by DIODiagnostics.exe.config): events on pthread mutexes and condition variables,
 * GetFocus/GetParent answered by Mono's Windows Forms (System.Windows.Forms.XplatUI) through
 * the Mono embedding API, FlashWindowEx without a taskbar to flash. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_EVENTS 64
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED -1

typedef struct
{
	int refs, manual, signalled;
	char *name;
	pthread_cond_t cond;
} Event;

static Event s_events[MAX_EVENTS];
static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;

/* The event of a handle (index + 1, small enough for IntPtr.ToInt32), or NULL. */
static Event *event_of(intptr_t h)
{
	return (h > 0 && h <= MAX_EVENTS && s_events[h - 1].refs > 0) ? &s_events[h - 1] : NULL;
}

intptr_t CreateEvent(void *attributes, int manualReset, int initialState, const char *name)
{
	intptr_t h = 0;
	int i;
	pthread_mutex_lock(&s_lock);
	for (i = 0; name && i < MAX_EVENTS && !h; i++)
	{
		if (s_events[i].refs > 0 && s_events[i].name && strcmp(s_events[i].name, name) == 0)
		{
			s_events[i].refs++;
			h = i + 1;
		}
	}
	for (i = 0; i < MAX_EVENTS && !h; i++)
	{
		if (s_events[i].refs == 0)
		{
			Event *e = &s_events[i];
			e->refs = 1;
			e->manual = manualReset;
			e->signalled = initialState;
			e->name = name ? strdup(name) : NULL;
			pthread_cond_init(&e->cond, NULL);
			h = i + 1;
		}
	}
	pthread_mutex_unlock(&s_lock);
	return h;
}

int CloseHandle(intptr_t h)
{
	Event *e;
	pthread_mutex_lock(&s_lock);
	e = event_of(h);
	if (e && --e->refs == 0)
	{
		free(e->name);
		e->name = NULL;
		pthread_cond_destroy(&e->cond);
	}
	pthread_mutex_unlock(&s_lock);
	return e != NULL;
}

/* Sets (signalled = 1) or resets (signalled = 0) the event of handle h. */
static int set_state(intptr_t h, int signalled)
{
	Event *e;
	pthread_mutex_lock(&s_lock);
	e = event_of(h);
	if (e)
	{
		e->signalled = signalled;
		if (signalled)
		{
			pthread_cond_broadcast(&e->cond);
		}
	}
	pthread_mutex_unlock(&s_lock);
	return e != NULL;
}

int SetEvent(intptr_t h)
{
	return set_state(h, 1);
}

int ResetEvent(intptr_t h)
{
	return set_state(h, 0);
}

/* 0 when signalled, WAIT_TIMEOUT after ms milliseconds; a negative ms waits forever. */
int WaitForSingleObject(intptr_t h, int ms)
{
	struct timespec until;
	int result = 0, rc = 0;
	Event *e;
	clock_gettime(CLOCK_REALTIME, &until);
	if (ms > 0)
	{
		until.tv_sec += ms / 1000;
		until.tv_nsec += (long)(ms % 1000) * 1000000L;
		if (until.tv_nsec >= 1000000000L)
		{
			until.tv_sec++;
			until.tv_nsec -= 1000000000L;
		}
	}
	pthread_mutex_lock(&s_lock);
	e = event_of(h);
	while (e && !e->signalled && rc != ETIMEDOUT)
	{
		rc = ms < 0 ? pthread_cond_wait(&e->cond, &s_lock) : pthread_cond_timedwait(&e->cond, &s_lock, &until);
		e = event_of(h);
	}
	if (!e)
	{
		result = WAIT_FAILED;
	}
	else if (!e->signalled)
	{
		result = WAIT_TIMEOUT;
	}
	else if (!e->manual)
	{
		e->signalled = 0;
	}
	pthread_mutex_unlock(&s_lock);
	return result;
}

int FlashWindowEx(void *flashInfo)
{
	return 1;
}

/* Calls System.Windows.Forms.XplatUI.<name> (static, returning IntPtr) with args; 0 on failure. */
static intptr_t xplatui(const char *name, int argc, void **args)
{
	void *(*domain_get)(void) = dlsym(RTLD_DEFAULT, "mono_domain_get");
	void *(*thread_attach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_attach");
	void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
	void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
	void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
	void *(*runtime_invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	void *(*object_unbox)(void *) = dlsym(RTLD_DEFAULT, "mono_object_unbox");
	void *image, *klass, *method, *result, *exception = NULL;
	if (!domain_get || !thread_attach || !image_loaded || !class_from_name || !method_from_name || !runtime_invoke || !object_unbox)
	{
		return 0;
	}
	thread_attach(domain_get());
	image = image_loaded("System.Windows.Forms");
	klass = image ? class_from_name(image, "System.Windows.Forms", "XplatUI") : NULL;
	method = klass ? method_from_name(klass, name, argc) : NULL;
	result = method ? runtime_invoke(method, NULL, args, &exception) : NULL;
	return (result && !exception) ? *(intptr_t *)object_unbox(result) : 0;
}

intptr_t GetFocus(void)
{
	return xplatui("GetFocus", 0, NULL);
}

intptr_t GetParent(intptr_t hwnd)
{
	uint8_t withOwner = 0;
	void *args[] = { &hwnd, &withOwner };
	return xplatui("GetParent", 2, args);
}
