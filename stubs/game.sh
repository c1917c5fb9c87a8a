#!/bin/sh
# Stand-in for the game, which can't be had here: prints its working directory, then each
# argument it received on a line of its own, in brackets so that an empty one shows.
pwd
for arg in "$@"; do printf '[%s]\n' "$arg"; done
