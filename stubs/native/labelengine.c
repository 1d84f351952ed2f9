/* Stand-in for the label engine's host DLLs, built once under each name the console imports:
   sqlreport.dll ByteArrayToFP, tsilbprv.dll SetFieldValue and TCreateJob, LabelMan.dll lbfree.
   It keeps a copy of the format and the field values set; TCreateJob appends one readable record
   of the job to the file that the setting PHC_LABEL_JOBS_FILE names and returns its job number. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct field { char *name, *value; struct field *next; } field;
typedef struct { unsigned char *format; int length; field *fields; } label_file;

void *ByteArrayToFP(const unsigned char *bytes, int length)
{
    label_file *fp = calloc(1, sizeof *fp);
    fp->format = malloc(length > 0 ? length : 1);
    memcpy(fp->format, bytes, length);
    fp->length = length;
    return fp;
}

void SetFieldValue(label_file *fp, const char *name, const char *value)
{
    field **at = &fp->fields;
    while (*at && strcmp((*at)->name, name) != 0)
        at = &(*at)->next;
    if (!*at)
    {
        *at = calloc(1, sizeof **at);
        (*at)->name = strdup(name);
    }
    free((*at)->value);
    (*at)->value = strdup(value);
}

int TCreateJob(label_file *fp, const char *desc, const char *prtname, int count, int bsize, const char *formatname)
{
    static int jobs;
    const char *path = getenv("PHC_LABEL_JOBS_FILE");
    FILE *file = fopen(path ? path : "labeljobs.txt", "a");
    if (!file)
        return 0;
    fprintf(file, "job %d\nformat: %s (%d bytes)\nprinter: %s\ncount: %d\nbatch size: %d\ndescription: %s\n",
            ++jobs, formatname, fp->length, prtname, count, bsize, desc);
    for (field *f = fp->fields; f; f = f->next)
        fprintf(file, "field %s: %s\n", f->name, f->value);
    fputs("\n", file);
    fclose(file);
    return jobs;
}

void lbfree(label_file *fp)
{
    field *f = fp->fields, *next;
    for (; f; f = next)
    {
        next = f->next;
        free(f->name);
        free(f->value);
        free(f);
    }
    free(fp->format);
    free(fp);
}
