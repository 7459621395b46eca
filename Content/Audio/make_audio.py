#!/usr/bin/env python3
# Stand-in for the game's XACT project output: writes NanoSquadSounds.xgs, SoundBank.xsb and WaveBank.xwb
# (every cue plays one shared silent wave) in the layout MonoGame 3.8's XACT readers accept.
import os
import struct

OUT = os.path.dirname(os.path.abspath(__file__))
CATEGORIES = ["Global", "Default", "Music", "Voice", "Story"]
ZERO_DB = 0xB4  # XACT volume byte for 0 dB

# (category index, loop count) of each sound; 255 loops forever.
SOUNDS = [(1, 0), (2, 255), (2, 0), (3, 0)]
MUSIC_LOOP = ["encounter", "my_mission_sn76489", "lone_fighter", "run_under_fire_sn76489"]
MUSIC_ONCE = ["InGame-Hazza3Battle"]
VOICE = ["pause"] + ["%s-%s" % (c, n) for c in ("Attacker", "Defender", "Hunter") for n in ("Win", "01", "02", "03")] \
    + ["Speed-Win", "Speed-01", "Speed-02"]
DEFAULT = ["MenuSelected", "changeSelection", "MenuBack", "chimes", "enm_shot_simple", "engun_orangeshell",
           "usr_sg_laser", "usr_sg_hmis", "uspg_bomb", "energy_charge_gun", "exp_user", "exp_small", "exp_hit2",
           "bon_shield", "usr_shield_off", "bon_armor_re", "bon_life_old", "bon_money"]
CUES = [(n, 0) for n in DEFAULT] + [(n, 1) for n in MUSIC_LOOP] + [(n, 2) for n in MUSIC_ONCE] + [(n, 3) for n in VOICE]

RATE = 22050
SAMPLES = RATE // 10  # 0.1 s of 16-bit mono silence


def write(name, data):
    with open(os.path.join(OUT, name), "wb") as f:
        f.write(data)


def settings():
    """Global settings (AudioEngine): the categories only, no variables, RPCs or DSP presets."""
    cats_off = 77
    names_off = cats_off + 10 * len(CATEGORIES)
    head = struct.pack("<4sHHHIIB7H11I", b"XGSF", 0, 42, 0, 0, 0, 1,
                       len(CATEGORIES), 0, 0x16, 0x16, 0, 0, 0,
                       cats_off, 0, 0, 0, 0, 0, names_off, 0, 0, 0, 0)
    cats = b"".join(struct.pack("<BHHBHBB", 0xFF, 0, 0, 0, 0, ZERO_DB, 3 if n == "Music" else 2) for n in CATEGORIES)
    return head + cats + b"".join(n.encode() + b"\0" for n in CATEGORIES)


def sound_bank():
    """Sound bank: one simple cue per name, each pointing at a one-clip sound that plays wave 0 of bank 0."""
    bank_name_off = 74
    cues_off = bank_name_off + 64
    sounds_off = cues_off + 5 * len(CUES)
    names_off = sounds_off + 36 * len(SOUNDS)
    names = b"".join(n.encode() + b"\0" for n, _ in CUES)
    head = struct.pack("<4sHHHIIBHHHHBHHH10I", b"SDBK", 0, 43, 0, 0, 0, 1,
                       len(CUES), 0, 0, len(CUES), 1, len(SOUNDS), len(names), 0,
                       cues_off, 0, names_off, 0, 0, 0, bank_name_off, 0, 0, sounds_off)
    cues = b"".join(struct.pack("<BI", 0, sounds_off + 36 * s) for _, s in CUES)
    sounds = b""
    for i, (category, loops) in enumerate(SOUNDS):
        event_off = sounds_off + 36 * i + 19
        sounds += struct.pack("<BHBhBHB", 1, category, ZERO_DB, 0, 0, 0, 1)
        sounds += struct.pack("<BIHH", ZERO_DB, event_off, 0, 0)
        sounds += struct.pack("<BIHBBHBBHH", 1, 1, 0, 0, 0, 0, 0, loops, 0, 0)
    return head + b"WaveBank".ljust(64, b"\0") + cues + sounds + names


def wave_bank():
    """Streaming wave bank (2048-byte alignment) holding one silent 16-bit mono PCM wave."""
    data_len = SAMPLES * 2
    fmt = 0 | (1 << 2) | (RATE << 5) | (2 << 23) | (1 << 31)
    segments = [(52, 96), (148, 24), (172, 0), (172, 0), (2048, data_len)]
    head = struct.pack("<4sII", b"WBND", 46, 44) + b"".join(struct.pack("<II", o, n) for o, n in segments)
    bank = struct.pack("<II64sIIIIQ", 1, 1, b"WaveBank", 24, 0, 2048, 0, 0)
    entry = struct.pack("<6I", SAMPLES << 4, fmt, 0, data_len, 0, 0)
    body = head + bank + entry
    return body + b"\0" * (2048 - len(body) + data_len)


write("NanoSquadSounds.xgs", settings())
write("SoundBank.xsb", sound_bank())
write("WaveBank.xwb", wave_bank())
