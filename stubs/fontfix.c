/* Stand-in fix for libgdiplus 6.1 with Pango 1.50 (not project code): a PrivateFontCollection's
   Pango font map keeps the FcConfig it was given and never learns of fonts added to it later, so
   every private font is FontFamilyNotFound. Loaded with LD_PRELOAD, this remembers which map has
   which config and tells the map that its config changed after FcConfigAppFontAddFile. */
#define _GNU_SOURCE
#include <dlfcn.h>

typedef struct { void *map, *config; } Pair;
static Pair pairs[64];
static int count;

void pango_fc_font_map_set_config(void *map, void *config)
{
    void (*real)(void *, void *) = dlsym(RTLD_NEXT, "pango_fc_font_map_set_config");
    if (count < 64)
        pairs[count++] = (Pair){ map, config };
    real(map, config);
}

int FcConfigAppFontAddFile(void *config, const unsigned char *file)
{
    int (*real)(void *, const unsigned char *) = dlsym(RTLD_NEXT, "FcConfigAppFontAddFile");
    void (*changed)(void *) = dlsym(RTLD_DEFAULT, "pango_fc_font_map_config_changed");
    int ok = real(config, file);
    for (int i = 0; i < count && changed; i++)
        if (pairs[i].config == config)
            changed(pairs[i].map);
    return ok;
}
