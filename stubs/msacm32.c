/*
 * Stand-in for Msacm32.dll, Windows' Audio Compression Manager, built as libMsacm32.so for
 * NAudio's Mp3FileReader under Mono on Linux. It holds only the calls AcmMp3FrameDecompressor
 * makes, and hands the decoding of each MP3 frame to libmpg123 in feed mode, giving 16-bit PCM
 * at the file's rate and channels.
 */
#include <mpg123.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ACMSTREAMHEADER_STATUS_DONE 0x10000
#define ACMSTREAMHEADER_STATUS_PREPARED 0x20000
#define ACM_STREAMCONVERT_START 0x10
#define MMSYSERR_ERROR 1

/* WAVEFORMATEX, packed to 2 as Windows declares it: 18 bytes. */
#pragma pack(push, 2)
typedef struct
{
    uint16_t wFormatTag;
    uint16_t nChannels;
    uint32_t nSamplesPerSec;
    uint32_t nAvgBytesPerSec;
    uint16_t nBlockAlign;
    uint16_t wBitsPerSample;
    uint16_t cbSize;
} WAVEFORMATEX;
#pragma pack(pop)

typedef struct
{
    uint32_t cbStruct;
    uint32_t fdwStatus;
    uintptr_t dwUser;
    uint8_t *pbSrc;
    uint32_t cbSrcLength;
    uint32_t cbSrcLengthUsed;
    uintptr_t dwSrcUser;
    uint8_t *pbDst;
    uint32_t cbDstLength;
    uint32_t cbDstLengthUsed;
    uintptr_t dwDstUser;
} ACMSTREAMHEADER;

typedef struct
{
    mpg123_handle *decoder;
    long rate;
    int channels;
    uint32_t mp3_bytes_per_second;
    unsigned char *pending;
    size_t pending_length;
    size_t pending_capacity;
} stream;

/* One MPEG-1 layer III frame of samples, the most a frame gives. */
static size_t frame_bytes(const stream *s)
{
    return 1152 * (size_t)s->channels * 2;
}

static int open_decoder(stream *s)
{
    int error = 0;
    s->decoder = mpg123_new(NULL, &error);
    if (s->decoder == NULL)
    {
        return MMSYSERR_ERROR;
    }
    long add = MPG123_IGNORE_INFOFRAME | MPG123_QUIET;
#if MPG123_API_VERSION >= 45
    add |= MPG123_NO_READAHEAD;
#endif
    mpg123_param(s->decoder, MPG123_ADD_FLAGS, add, 0);
    mpg123_param(s->decoder, MPG123_REMOVE_FLAGS, MPG123_GAPLESS | MPG123_AUTO_RESAMPLE, 0);
    mpg123_format_none(s->decoder);
    mpg123_format(s->decoder, s->rate, s->channels, MPG123_ENC_SIGNED_16);
    if (mpg123_open_feed(s->decoder) != MPG123_OK)
    {
        mpg123_delete(s->decoder);
        s->decoder = NULL;
        return MMSYSERR_ERROR;
    }
    s->pending_length = 0;
    return 0;
}

static void keep(stream *s, const unsigned char *pcm, size_t length)
{
    if (s->pending_length + length > s->pending_capacity)
    {
        s->pending_capacity = (s->pending_length + length) * 2;
        s->pending = (unsigned char *)realloc(s->pending, s->pending_capacity);
    }
    memcpy(s->pending + s->pending_length, pcm, length);
    s->pending_length += length;
}

uint32_t acmFormatSuggest(void *driver, const WAVEFORMATEX *source, WAVEFORMATEX *dest, uint32_t destSize, uint32_t flags)
{
    dest->wFormatTag = 1;
    dest->nChannels = source->nChannels;
    dest->nSamplesPerSec = source->nSamplesPerSec;
    dest->wBitsPerSample = 16;
    dest->nBlockAlign = (uint16_t)(source->nChannels * 2);
    dest->nAvgBytesPerSec = source->nSamplesPerSec * dest->nBlockAlign;
    dest->cbSize = 0;
    return 0;
}

uint32_t acmStreamOpen(void **handle, void *driver, const WAVEFORMATEX *source, const WAVEFORMATEX *dest, void *filter, uintptr_t callback, uintptr_t instance, uint32_t flags)
{
    static int initialised = 0;
    if (!initialised)
    {
        mpg123_init();
        initialised = 1;
    }
    stream *s = (stream *)calloc(1, sizeof(stream));
    s->rate = source->nSamplesPerSec;
    s->channels = source->nChannels;
    s->mp3_bytes_per_second = source->nAvgBytesPerSec;
    if (open_decoder(s) != 0)
    {
        free(s);
        return MMSYSERR_ERROR;
    }
    *handle = s;
    return 0;
}

/* Estimates the PCM bytes that sourceLength bytes of MP3 give, plus two frames. */
uint32_t acmStreamSize(void *handle, uint32_t sourceLength, uint32_t *outputLength, uint32_t flags)
{
    stream *s = (stream *)handle;
    uint64_t pcm_per_second = (uint64_t)s->rate * s->channels * 2;
    uint64_t mp3_per_second = s->mp3_bytes_per_second > 0 ? s->mp3_bytes_per_second : 1;
    *outputLength = (uint32_t)((uint64_t)sourceLength * pcm_per_second / mp3_per_second + 2 * frame_bytes(s));
    return 0;
}

uint32_t acmStreamPrepareHeader(void *handle, ACMSTREAMHEADER *header, uint32_t flags)
{
    header->fdwStatus |= ACMSTREAMHEADER_STATUS_PREPARED;
    return 0;
}

uint32_t acmStreamUnprepareHeader(void *handle, ACMSTREAMHEADER *header, uint32_t flags)
{
    header->fdwStatus &= ~(ACMSTREAMHEADER_STATUS_PREPARED | ACMSTREAMHEADER_STATUS_DONE);
    return 0;
}

/* Feeds the source bytes to the decoder and hands back at most two frames of PCM, keeping the rest. */
uint32_t acmStreamConvert(void *handle, ACMSTREAMHEADER *header, uint32_t flags)
{
    stream *s = (stream *)handle;
    unsigned char pcm[16384];
    size_t done = 0;
    if (flags & ACM_STREAMCONVERT_START)
    {
        mpg123_delete(s->decoder);
        if (open_decoder(s) != 0)
        {
            return MMSYSERR_ERROR;
        }
    }
    mpg123_feed(s->decoder, header->pbSrc, header->cbSrcLength);
    for (;;)
    {
        int result = mpg123_read(s->decoder, pcm, sizeof(pcm), &done);
        keep(s, pcm, done);
        if (result != MPG123_OK && result != MPG123_NEW_FORMAT)
        {
            break;
        }
    }
    size_t limit = 2 * frame_bytes(s);
    size_t length = s->pending_length;
    if (length > limit)
    {
        length = limit;
    }
    if (length > header->cbDstLength)
    {
        length = header->cbDstLength;
    }
    memcpy(header->pbDst, s->pending, length);
    memmove(s->pending, s->pending + length, s->pending_length - length);
    s->pending_length -= length;
    header->cbSrcLengthUsed = header->cbSrcLength;
    header->cbDstLengthUsed = (uint32_t)length;
    header->fdwStatus |= ACMSTREAMHEADER_STATUS_DONE;
    return 0;
}

uint32_t acmStreamClose(void *handle, uint32_t flags)
{
    stream *s = (stream *)handle;
    mpg123_delete(s->decoder);
    free(s->pending);
    free(s);
    return 0;
}
